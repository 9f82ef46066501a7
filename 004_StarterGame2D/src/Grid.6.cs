/*
 * Resolves what happens when a bubble on the shared GridProperties grid is hit. CheckExplosion
 * picks the colour to match, turning a rainbow into a neighbour's colour and sending a bomb
 * straight to BombExplosion. CheckAdjacentBubbles then floods through same-coloured neighbours to
 * fill ExplodeList. Explode plays each listed cell's explosion through ExplodeBubble, which clears
 * the cell and drops its sprite from Bubbles, and Score turns the list length, two gauges and the
 * puzzle level into points. CheckExplosion must run before Explode and Score, since both read the
 * ExplodeList it rebuilds. CheckWin and CheckLose inspect the remaining Bubbles to report a
 * cleared puzzle or a bubble inside a fixed block of cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Platform;
using GarageGames.Torque.Materials;

namespace StarterGame2D
{
    /// <summary>
    /// Grid of bubbles which hold locations and backgrounds.
    /// </summary>
    public static partial class Grid
    {
        /// <summary>
        /// Return the color of a Rainbow bubble to be set.
        /// </summary>
        /// <param name="position">Location of the Rainbow bubble.</param>
        /// <returns></returns>
        private static Properties.BubbleColor RainbowSetBubbleColor(GridVertex position)
        {
            //Randomly choose a color index to start serching
            Random r = new Random();
            // Random.Next's upper bound is exclusive, so this yields 1 to 6, one case each.
            int colorForRainbowPosition = r.Next(1, 7);
            // Each case probes the same six neighbours in a rotated order and returns the first
            // usable colour. A cell is usable when its colour sorts below Clear and is not Empty,
            // which keeps the plain colours Red to White and filters out None and every special type.
            switch (colorForRainbowPosition)
            {
                // Case 1 probes in the order (x, y-1), (x+1, y-1), (x-1, y), (x+1, y), (x, y+1),
                // (x+1, y+1). Cases 2 to 6 each start one step further along this same cycle and
                // wrap round, so the random pick only decides which usable neighbour wins; None
                // comes back only when none of the six is usable, whichever case runs. Every case
                // reads the same six cells whatever the parity of y, and indexes x±1 and y±1
                // without bounds checks, so position must have all six cells inside GridProperties
                // or an IndexOutOfRangeException is thrown.
                case 1: //Start at upper left
                    // The first usable cell wins: if the cell above is, say, Green, Green is
                    // returned without looking at the other five.
                    if (GridProperties[position.x, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y - 1].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y - 1].Color;
                    }
                    else if (GridProperties[position.x - 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x - 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x - 1, position.y].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y].Color;
                    }
                    else if (GridProperties[position.x, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y + 1].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y + 1].Color;
                    }
                    else return Properties.BubbleColor.None;
                // Rotation by one step: the upper-left cell that case 1 tries first is tried last
                // here.
                case 2: //Start with upper right
                    if (GridProperties[position.x + 1, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y - 1].Color;
                    }
                    else if (GridProperties[position.x - 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x - 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x - 1, position.y].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y].Color;
                    }
                    else if (GridProperties[position.x, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y + 1].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y + 1].Color;
                    }
                    else if (GridProperties[position.x, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y - 1].Color;
                    }
                    else return Properties.BubbleColor.None;
                // Starts at (x-1, y), the only probed neighbour on the left side, and wraps round
                // to the two upper cells at the end.
                case 3: //Start with left
                    if (GridProperties[position.x - 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x - 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x - 1, position.y].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y].Color;
                    }
                    else if (GridProperties[position.x, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y + 1].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y + 1].Color;
                    }
                    else if (GridProperties[position.x, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y - 1].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y - 1].Color;
                    }
                    else return Properties.BubbleColor.None;
                // Worked example: with (x+1, y) Empty and (x, y+1) Blue, this case returns Blue at
                // its second test, even if the upper cells hold other plain colours.
                case 4: //Start at right
                    if (GridProperties[position.x + 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y].Color;
                    }
                    else if (GridProperties[position.x, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y + 1].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y + 1].Color;
                    }
                    else if (GridProperties[position.x, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y - 1].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y - 1].Color;
                    }
                    else if (GridProperties[position.x - 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x - 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x - 1, position.y].Color;
                    }
                    else return Properties.BubbleColor.None;
                // Starts at (x, y+1) and reaches the left cell (x-1, y) fifth.
                case 5: //Start at lower left
                    if (GridProperties[position.x, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y + 1].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y + 1].Color;
                    }
                    else if (GridProperties[position.x, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y - 1].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y - 1].Color;
                    }
                    else if (GridProperties[position.x - 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x - 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x - 1, position.y].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y].Color;
                    }
                    else return Properties.BubbleColor.None;
                // Starts at (x+1, y+1).
                case 6: //Start at lower right
                    // The last cell of case 1's order comes first here, so across the six cases
                    // every neighbour leads exactly once.
                    if (GridProperties[position.x + 1, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y + 1].Color;
                    }
                    else if (GridProperties[position.x, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y - 1].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y - 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y - 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y - 1].Color;
                    }
                    else if (GridProperties[position.x - 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x - 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x - 1, position.y].Color;
                    }
                    else if (GridProperties[position.x + 1, position.y].Color < Properties.BubbleColor.Clear && GridProperties[position.x + 1, position.y].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x + 1, position.y].Color;
                    }
                    else if (GridProperties[position.x, position.y + 1].Color < Properties.BubbleColor.Clear && GridProperties[position.x, position.y + 1].Color != Properties.BubbleColor.Empty)
                    {
                        return GridProperties[position.x, position.y + 1].Color;
                    }
                    else return Properties.BubbleColor.None;
                // Random.Next(1, 7) never yields a value outside 1 to 6, so this branch is not
                // reached; a switch without it would let control fall out of the method with no
                // return value, which C# does not compile.
                default: return Properties.BubbleColor.None;
            }
        }

        /// <summary>
        /// Check what bubbles in the list of bubbles that needs checking should be exploded.
        /// </summary>
        /// <param name="positionToExplode">Bubble that was clicked on.</param>
        /// <param name="x">X location on the grid for that bubble.</param>
        /// <param name="y">Y location on the grid for that bubble.</param>
        private static void CheckExplosion(GridProperty positionToExplode, int x, int y)
        {
            // ColorToExplode is a shared field, not a local: CheckAdjacentBubbles compares each
            // neighbour against it on every recursive call.
            ColorToExplode = positionToExplode.Color; //Start off with color of event bubble

            // A fresh list on every call, so cells from an earlier shot cannot reach Explode or
            // Score a second time.
            ExplodeList = new List<GridVertex>();

            // A bomb clears its neighbours whatever their colour and skips the match search, so
            // its list stays empty and the caller takes the lone-bomb path.
            if (ColorToExplode == Properties.BubbleColor.Bomb)
            { //special case for black holes
                BombExplosion(positionToExplode, x, y);
                // Returning here also skips the Checked reset below; BombExplosion reads only
                // colours and never consults the flags.
                return;
            }

            // A rainbow takes the colour of a plain neighbour and matches as that colour.
            if (ColorToExplode == Properties.BubbleColor.Rainbow)
            {
                // The rainbow's own coordinates are passed, so it takes the colour of one of the
                // six cells around it, probed in a random rotation.
                ColorToExplode = RainbowSetBubbleColor(new GridVertex(x, y));
                // When no neighbour is usable the cell keeps its Rainbow colour while
                // ColorToExplode becomes None, and the search below still runs from this cell.
                // When a colour is found, writing it into the cell makes ExplodeBubble later play
                // that colour's explosion instead of the default one.
                if (ColorToExplode != Properties.BubbleColor.None)
                    GridProperties[x, y].Color = ColorToExplode;
            }

            // CheckAdjacentBubbles skips any cell whose Checked flag is set, so stale flags left
            // from an earlier search would cut this one short. The loops start at 1 and stop
            // before GridSize, so row 0 and column 0 are not reset.
            for (int tempY = 1; tempY < GridSize; tempY++)
            {
                for (int tempX = 1; tempX < GridSize; tempX++)
                {
                    GridProperties[tempX, tempY].Checked = false;
                }
            }

            // The starting cell is added to ExplodeList whatever its colour, so a shot that
            // matches nothing still leaves a list of length 1.
            CheckAdjacentBubbles(x, y); //Start checking bubbles for explosion
        }

        /// <summary>
        /// Check all bubbles adjacent to this current bubble to see if they need to be exploded.
        /// </summary>
        /// <param name="x">X location on the grid for the current bubble.</param>
        /// <param name="y">Y location on the grid for the current bubble.</param>
        private static void CheckAdjacentBubbles(int x, int y)
        {
            //Checked
            GridProperties[x, y].Checked = true;

            //Get vertex location for this bubble
            GridVertex tempVertex = new GridVertex(x, y);

            // Every visited cell is marked Checked just before this Add, and the recursive calls
            // below only enter unchecked cells, so no cell is added twice and each entry in
            // ExplodeList is distinct.
            ExplodeList.Add(tempVertex); //add this bubble to the list of bubbles to explode

            // Every later call is entered through a neighbour whose colour equals ColorToExplode,
            // so all of them pass or fail this test together with that colour. A cell that fails
            // stays in the list but spreads no further.
            if (GridProperties[x, y].Color < Properties.BubbleColor.Clear && GridProperties[x, y].Color != Properties.BubbleColor.Empty)
            { //explode only bubbles that are real and of the explode color
                //check bubbles horizontally adjacent
                if (GridProperties[x - 1, y].Real == true && GridProperties[x - 1, y].Checked == false && GridProperties[x - 1, y].Color == ColorToExplode)
                {
                    // Recursion is depth-first: this call finishes its whole branch before the
                    // east neighbour is tested, so ExplodeList follows the search path, and the
                    // call stack grows with the number of matching cells in a chain.
                    CheckAdjacentBubbles(x - 1, y); //Check bubble west of me
                }
                if (GridProperties[x + 1, y].Real == true && GridProperties[x + 1, y].Checked == false && GridProperties[x + 1, y].Color == ColorToExplode)
                {
                    // Each neighbour needs Real set, Checked clear and a colour equal to
                    // ColorToExplode; the flags are read at the moment of the test, so a cell
                    // already marked by a deeper call is skipped here.
                    CheckAdjacentBubbles(x + 1, y); //Check bubble east of me
                }

                //check above
                if (GridProperties[x, y - 1].Real == true && GridProperties[x, y - 1].Checked == false && GridProperties[x, y - 1].Color == ColorToExplode)
                {
                    // The two horizontal and two vertical neighbours are the same for every row;
                    // only the diagonal pair below depends on row parity.
                    CheckAdjacentBubbles(x, y - 1); //Check bubble north of me
                }

                //check below
                if (GridProperties[x, y + 1].Real == true && GridProperties[x, y + 1].Checked == false && GridProperties[x, y + 1].Color == ColorToExplode)
                {
                    CheckAdjacentBubbles(x, y + 1); //Check bubble south of me
                }

                //check diagonally adjacent
                if (y % 2 != 0)
                { //y evenly divisible by 2 is even row, y not evenly divisible by 2 is odd row, only odd rows are offset
                    //upper right
                    if (GridProperties[x + 1, y - 1].Real == true && GridProperties[x + 1, y - 1].Checked == false && GridProperties[x + 1, y - 1].Color == ColorToExplode)
                    {
                        // On an odd row the diagonal pair lies at x+1, so the six neighbours of
                        // cell (3, 5) are (2, 5), (4, 5), (3, 4), (3, 6), (4, 4) and (4, 6).
                        CheckAdjacentBubbles(x + 1, y - 1); //Check bubble northeast of me
                    }

                    //lower right
                    if (GridProperties[x + 1, y + 1].Real == true && GridProperties[x + 1, y + 1].Checked == false && GridProperties[x + 1, y + 1].Color == ColorToExplode)
                    {
                        // Each recursive call repeats the colour test on its own cell and fans out
                        // again, so a chain of matching cells of any shape is collected, not only
                        // the cells touching the start.
                        CheckAdjacentBubbles(x + 1, y + 1); //Check bubble southeast of me
                    }
                }
                else
                {
                    //upper left
                    if (GridProperties[x - 1, y - 1].Real == true && GridProperties[x - 1, y - 1].Checked == false && GridProperties[x - 1, y - 1].Color == ColorToExplode)
                    {
                        // On an even row the pair lies at x-1 instead: for cell (3, 4) the
                        // diagonals are (2, 3) and (2, 5).
                        CheckAdjacentBubbles(x - 1, y - 1); //Check bubble northwest of me
                    }

                    //lower left
                    if (GridProperties[x - 1, y + 1].Real == true && GridProperties[x - 1, y + 1].Checked == false && GridProperties[x - 1, y + 1].Color == ColorToExplode)
                    {
                        CheckAdjacentBubbles(x - 1, y + 1); //Check bubble southwest of me
                    }
                }
            }
        }

        /// <summary>
        /// Explode the necessary bubbles.
        /// </summary>
        private static void Explode()
        {
            // ExplodeList holds no duplicates, so no cell is passed to ExplodeBubble twice in this
            // loop.
            if (ExplodeList.Count > 0)
            {
                foreach (GridVertex pos in ExplodeList)
                {
                    ExplodeBubble(pos.x, pos.y);
                }
            }
            // The pop sound plays once per call, after every explosion has started, and also when
            // the list is empty.
            Game.Instance.se.Pop();
        }

        /// <summary>
        /// Explode for the black hole, different from normal explodes
        /// </summary>
        /// <param name="positionToExplode">Position of black hole</param>
        /// <param name="x">X grid location of black hole</param>
        /// <param name="y">Y grid location of black hole</param>
        private static void BombExplosion(GridProperty positionToExplode, int x, int y)
        {
            // The bomb is cleared here rather than through ExplodeBubble, so its sprite plays the
            // animation data it already has instead of a colour explosion.
            Game.Instance.se.Bomb();
            T2DAnimatedSprite sprite = positionToExplode.Draw as T2DAnimatedSprite;
            // Collisions are switched off before the animation so the sprite no longer takes part
            // in collisions while it plays out.
            sprite.CollisionsEnabled = false;
            sprite.PlayAnimation();
            // RemoveOnFinished marks the sprite to be removed once its animation ends, so the grid
            // can drop its reference at once.
            sprite.RemoveOnFinished = true;
            // The bomb cell is cleared before its neighbours are tested and its Checked flag
            // reset, leaving it an empty slot like any exploded cell.
            GridProperties[x, y].Color = Properties.BubbleColor.None;
            // Remove must read Draw before the next line sets it to null, or the sprite would stay
            // in Bubbles and still count for CheckWin and CheckLose.
            Bubbles.Remove(GridProperties[x, y].Draw);
            GridProperties[x, y].Draw = null;
            GridProperties[x, y].Checked = false;

            //Explode all adjacent bubbles that aren't bombs or empty
            if ((GridProperties[x - 1, y].Color <= Properties.BubbleColor.White && GridProperties[x - 1, y].Color != Properties.BubbleColor.Empty) || GridProperties[x - 1, y].Color == Properties.BubbleColor.Solid)
            {
                // A neighbour whose colour sorts above White is left in place unless it is Solid.
                // The test reads only Color, not Real.
                ExplodeBubble(x - 1, y);
            }
            if ((GridProperties[x + 1, y].Color <= Properties.BubbleColor.White && GridProperties[x + 1, y].Color != Properties.BubbleColor.Empty) || GridProperties[x + 1, y].Color == Properties.BubbleColor.Solid)
            {
                ExplodeBubble(x + 1, y);
            }
            if ((GridProperties[x, y - 1].Color <= Properties.BubbleColor.White && GridProperties[x, y - 1].Color != Properties.BubbleColor.Empty) || GridProperties[x, y - 1].Color == Properties.BubbleColor.Solid)
            {
                ExplodeBubble(x, y - 1);
            }
            if ((GridProperties[x, y + 1].Color <= Properties.BubbleColor.White && GridProperties[x, y + 1].Color != Properties.BubbleColor.Empty) || GridProperties[x, y + 1].Color == Properties.BubbleColor.Solid)
            {
                ExplodeBubble(x, y + 1);
            }
            // The diagonal pair follows the same parity as CheckAdjacentBubbles, x+1 on odd rows
            // and x-1 on even rows, so the bomb reaches the same six cells a match search would.
            if (y % 2 != 0)
            {
                if ((GridProperties[x + 1, y - 1].Color <= Properties.BubbleColor.White && GridProperties[x + 1, y - 1].Color != Properties.BubbleColor.Empty) || GridProperties[x + 1, y - 1].Color == Properties.BubbleColor.Solid)
                {
                    ExplodeBubble(x + 1, y - 1);
                }
                if ((GridProperties[x + 1, y + 1].Color <= Properties.BubbleColor.White && GridProperties[x + 1, y + 1].Color != Properties.BubbleColor.Empty) || GridProperties[x + 1, y + 1].Color == Properties.BubbleColor.Solid)
                {
                    ExplodeBubble(x + 1, y + 1);
                }
            }
            else
            {
                if ((GridProperties[x - 1, y - 1].Color <= Properties.BubbleColor.White && GridProperties[x - 1, y - 1].Color != Properties.BubbleColor.Empty) || GridProperties[x - 1, y - 1].Color == Properties.BubbleColor.Solid)
                {
                    ExplodeBubble(x - 1, y - 1);
                }
                if ((GridProperties[x - 1, y + 1].Color <= Properties.BubbleColor.White && GridProperties[x - 1, y + 1].Color != Properties.BubbleColor.Empty) || GridProperties[x - 1, y + 1].Color == Properties.BubbleColor.Solid)
                {
                    ExplodeBubble(x - 1, y + 1);
                }
            }
            
            // BubbleGoneCollided runs from the engine's real-time schedule after a delay of 35
            // rather than inside this call.
            Game.Instance.Engine.RealTimeSchedule.Schedule(35, BubbleGoneCollided);
        }
        /// <summary>
        /// Explode a bubble.
        /// </summary>
        /// <param name="x">X location on the grid for this bubble.</param>
        /// <param name="y">Y location on the grid for this bubble.</param>
        private static void ExplodeBubble(int x, int y)
        {
            // The cell's Draw must hold a T2DAnimatedSprite: with any other object, or with null
            // after the cell was already exploded, the as cast gives null and the first
            // AnimationData assignment throws a NullReferenceException.
            T2DAnimatedSprite sprite = GridProperties[x, y].Draw as T2DAnimatedSprite;

            // The explosion animation is looked up by name for each of the twelve listed colours;
            // the colour is read here, before the cell is cleared below.
            switch (GridProperties[x, y].Color)
            {
                case Properties.BubbleColor.Red:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redExplosionAnimation");
                    break;

                case Properties.BubbleColor.Blue:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueExplosionAnimation");
                    break;

                case Properties.BubbleColor.Green:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenExplosionAnimation");
                    break;

                case Properties.BubbleColor.Yellow:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowExplosionAnimation");
                    break;

                case Properties.BubbleColor.Purple:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleExplosionAnimation");
                    break;

                case Properties.BubbleColor.Orange:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeExplosionAnimation");
                    break;

                case Properties.BubbleColor.Teal:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealExplosionAnimation");
                    break;

                case Properties.BubbleColor.Fuschia:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaExplosionAnimation");
                    break;

                case Properties.BubbleColor.Black:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackExplosionAnimation");
                    break;

                case Properties.BubbleColor.White:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteExplosionAnimation");
                    break;

                case Properties.BubbleColor.Solid:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidExplosionAnimation");
                    break;

                case Properties.BubbleColor.Permanent:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentExplosionAnimation");
                    break;

                // Any colour without its own case, such as a Rainbow that found no usable
                // neighbour, falls back to the red explosion.
                default:
                    sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redExplosionAnimation");
                    break;
            }

            // The animation starts on the sprite before the grid drops its reference, and
            // RemoveOnFinished marks the sprite to be removed once the animation finishes.
            sprite.PlayAnimation();
            sprite.RemoveOnFinished = true;
            // Clearing mirrors BombExplosion: Color None, Draw removed from Bubbles before it is
            // nulled, and Checked reset, so the cell reads as empty to later searches.
            GridProperties[x, y].Color = Properties.BubbleColor.None;
            Bubbles.Remove(GridProperties[x, y].Draw);
            GridProperties[x, y].Draw = null;
            GridProperties[x, y].Checked = false;
        }

        /// <summary>
        /// Calculate the number of points received for a successful match
        /// </summary>
        /// <returns>Number of points for exploded bubbles</returns>
        private static int Score()
        {
            // Any exception thrown in the block is caught below, and the shot then scores 1 point.
            try
            {
                int explodedBubbles;
                // Both branches compute the list length divided by two, rounded up: 4 cells give
                // 2, 5 cells give 3, and a lone cell gives 1.
                if (ExplodeList.Count % 2 == 0)
                {
                    explodedBubbles = ExplodeList.Count / 2;
                }
                else
                {
                    explodedBubbles = (ExplodeList.Count + 1) / 2;
                }
                int timeMultiplier = 1;
                // The time gauge's current frame picks the multiplier: frames up to 3 give 6, and
                // each later band of six frames gives one less, down to 1 from frame 28 on.
                T2DAnimatedSprite timeGauge = TorqueObjectDatabase.Instance.FindObject<T2DAnimatedSprite>("TimeGauge");
                if (timeGauge.CurrentFrame <= 3)
                { //75+
                    timeMultiplier = 6;
                }
                else if (timeGauge.CurrentFrame >= 4 && timeGauge.CurrentFrame <= 9)
                { //65-74
                    timeMultiplier = 5;
                }
                else if (timeGauge.CurrentFrame >= 10 && timeGauge.CurrentFrame <= 15)
                { //55-64
                    timeMultiplier = 4;
                }
                else if (timeGauge.CurrentFrame >= 16 && timeGauge.CurrentFrame <= 21)
                { //45-54
                    timeMultiplier = 3;
                }
                else if (timeGauge.CurrentFrame >= 22 && timeGauge.CurrentFrame <= 27)
                { //25-44
                    timeMultiplier = 2;
                }
                else
                { //1-24
                    timeMultiplier = 1;
                }
                int comboMultiplier = 1;
                // The combo gauge's material region picks the second multiplier: region 0 gives
                // 20, then bands of three regions give 15, 13, 11, 9, 7, 5, 4, 3 and 2, and region
                // 28 or above, or a negative one, gives 1.
                T2DStaticSprite comboGauge = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("ComboGauge");
                if (comboGauge.MaterialRegionIndex == 0)
                { //24+
                    comboMultiplier = 20;
                }
                else if (comboGauge.MaterialRegionIndex >= 1 && comboGauge.MaterialRegionIndex <= 3)
                { //23-21
                    comboMultiplier = 15;
                }
                else if (comboGauge.MaterialRegionIndex >= 4 && comboGauge.MaterialRegionIndex <= 6)
                { //20-18
                    comboMultiplier = 13;
                }
                else if (comboGauge.MaterialRegionIndex >= 7 && comboGauge.MaterialRegionIndex <= 9)
                { //17-15
                    comboMultiplier = 11;
                }
                else if (comboGauge.MaterialRegionIndex >= 10 && comboGauge.MaterialRegionIndex <= 12)
                { //14-12
                    comboMultiplier = 9;
                }
                else if (comboGauge.MaterialRegionIndex >= 13 && comboGauge.MaterialRegionIndex <= 15)
                { //11-9
                    comboMultiplier = 7;
                }
                else if (comboGauge.MaterialRegionIndex >= 16 && comboGauge.MaterialRegionIndex <= 18)
                { //8-6
                    comboMultiplier = 5;
                }
                else if (comboGauge.MaterialRegionIndex >= 19 && comboGauge.MaterialRegionIndex <= 21)
                { //5-3
                    comboMultiplier = 4;
                }
                else if (comboGauge.MaterialRegionIndex >= 22 && comboGauge.MaterialRegionIndex <= 24)
                { //5-3
                    comboMultiplier = 3;
                }
                else if (comboGauge.MaterialRegionIndex >= 25 && comboGauge.MaterialRegionIndex <= 27)
                { //2-1
                    comboMultiplier = 2;
                }
                else
                { //0
                    comboMultiplier = 1;
                }
                int levelMultiplier = 1;
                // Only puzzle games get a level multiplier; other game types, levels below 6 and
                // levels above 65 keep 1.
                if (Properties.Type == Properties.GameType.Puzzle)
                {
                    // Level bands: 6 to 14 give 2, 15 to 25 give 4, 26 to 40 give 6, 41 to 51 give
                    // 10, 52 to 60 give 14, and 61 to 65 give 22.
                    if (Properties.CurrentLevel >= 6 && Properties.CurrentLevel <= 14)
                    {
                        levelMultiplier = 2;
                    }
                    else if (Properties.CurrentLevel >= 15 && Properties.CurrentLevel <= 25)
                    {
                        levelMultiplier = 4;
                    }
                    else if (Properties.CurrentLevel >= 26 && Properties.CurrentLevel <= 40)
                    {
                        levelMultiplier = 6;
                    }
                    else if (Properties.CurrentLevel >= 41 && Properties.CurrentLevel <= 51)
                    {
                        levelMultiplier = 10;
                    }
                    else if (Properties.CurrentLevel >= 52 && Properties.CurrentLevel <= 60)
                    {
                        levelMultiplier = 14;
                    }
                    else if (Properties.CurrentLevel >= 61 && Properties.CurrentLevel <= 65)
                    {
                        levelMultiplier = 22;
                    }
                }
                // Worked example: 7 cells give 4, frame 5 gives 5, region 8 gives 11 and puzzle
                // level 20 gives 4, so the shot scores 4 x 5 x 11 x 4 = 880.
                return explodedBubbles * timeMultiplier * comboMultiplier * levelMultiplier;
            }
            catch { return 1; }
        }

        /// <summary>
        /// Check for a win condition in classic after checking with Done method.
        /// </summary>
        /// <returns>True if won, false if not.</returns>
        private static bool CheckWin()
        {
            // Only a puzzle game can be won here; every other game type returns false.
            if (Properties.Type == Properties.GameType.Puzzle)
            {
                // An empty Bubbles list counts as a cleared puzzle.
                if (Bubbles.Count > 0)
                {
                    foreach (T2DSceneObject bubble in Bubbles)
                    {
                        // Any remaining bubble whose colour sorts below Solid blocks the win, so
                        // the puzzle counts as won when only Solid or later colours are left.
                        if (bubble.Components.FindComponent<Bubble>().Color < Properties.BubbleColor.Solid)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else return true;
            }
            return false;
        }

        /// <summary>
        /// Check for a lose condition in classic.
        /// </summary>
        /// <returns>True if lost, false if not.</returns>
        public static bool CheckLose()
        {
            // Returns true as soon as one bubble sits in the fixed block of cells below, whatever
            // the game type; an empty Bubbles list gives false.
            if (Bubbles.Count > 0)
            {
                foreach (T2DSceneObject bubble in Bubbles)
                {
                    // Rows 12 and 18 cover columns 14 to 17, rows 13 and 17 columns 13 to 17, rows
                    // 14 and 16 columns 13 to 18, and row 15 columns 12 to 18, so the block is
                    // mirrored about row 15 and widest there.
                    if (bubble.Components.FindComponent<Bubble>().GridLocationY == 12 || bubble.Components.FindComponent<Bubble>().GridLocationY == 18)
                    { //row 12
                        if (bubble.Components.FindComponent<Bubble>().GridLocationX == 14)
                        { //col 14
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 15)
                        { //col 15
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 16)
                        { //col 16
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 17)
                        { //col 17
                            return true;
                        }
                    }
                    // The row tests are separate ifs rather than else-ifs, but a bubble has one
                    // row, so at most one of them can match.
                    if (bubble.Components.FindComponent<Bubble>().GridLocationY == 13 || bubble.Components.FindComponent<Bubble>().GridLocationY == 17)
                    { //row 13
                        if (bubble.Components.FindComponent<Bubble>().GridLocationX == 13)
                        { //col 13
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 14)
                        { //col 14
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 15)
                        { //col 15
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 16)
                        { //col 16
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 17)
                        { //col 17
                            return true;
                        }
                    }
                    if (bubble.Components.FindComponent<Bubble>().GridLocationY == 14 || bubble.Components.FindComponent<Bubble>().GridLocationY == 16)
                    { //row 14
                        if (bubble.Components.FindComponent<Bubble>().GridLocationX == 13)
                        { //col 13
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 14)
                        { //col 14
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 15)
                        { //col 15
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 16)
                        { //col 16
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 17)
                        { //col 17
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 18)
                        { //col 18
                            return true;
                        }
                    }
                    // Worked example: a bubble at column 12, row 15 ends the round, while one at
                    // column 12, row 14 does not.
                    if (bubble.Components.FindComponent<Bubble>().GridLocationY == 15)
                    { //row 15
                        if (bubble.Components.FindComponent<Bubble>().GridLocationX == 12)
                        { //col 12
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 13)
                        { //col 13
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 14)
                        { //col 14
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 15)
                        { //col 15
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 16)
                        { //col 16
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 17)
                        { //col 17
                            return true;
                        }
                        else if (bubble.Components.FindComponent<Bubble>().GridLocationX == 18)
                        { //col 18
                            return true;
                        }
                    }
                }
                // Reached only when no bubble in the list matched any cell of the block.
                return false;
            }
            return false;
        }
    }
}
