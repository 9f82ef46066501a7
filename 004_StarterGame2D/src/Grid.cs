/*
 * Builds the bubble playfield as a shared table of slots and fills it with bubble objects for one
 * level. ResetGrid has to run first: it gives every slot a screen position in a staggered layout,
 * clears its color, marks which slots are playable, creates an empty Bubbles list and fills the
 * CurrentLevel table. CreateGrid then reads a level layout from content, copies its colors into
 * the playable slots and optionally swaps the bubble animations for symbol versions. For each
 * colored slot it clones a template object, registers it and links it to the slot through Draw and
 * to the Bubbles list, then turns on any bumpers the layout asks for.
 */
using System.Collections.Generic;
using GarageGames.Torque.XNA;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Core;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Sim;

namespace StarterGame2D
{
    public static partial class Grid
    {
        public static GameControl cannon;

        /// <summary>
        /// Rebuilds every slot from scratch. Each slot gets a fresh GridProperty with color None
        /// and Checked false, so nothing from an earlier level survives. It always returns true.
        /// </summary>
        public static bool ResetGrid()
        {
            int i, j;
            int yIncrement = 35; //use this to determine the height between the bubbles
            int xIncrement = 40; //use this to determine the width between the bubbles

            int extraRowSpace = 20; //used to space every other row to create checkered pattern

            //Set all the grid points for the top of the screen
            for (i = 0; i < (GridSize); i++)
            {
                for (j = 0; j < (GridSize); j++)
                {
                    // Odd rows shift right by extraRowSpace to make the staggered pattern. For
                    // example, row 0, column 3 sits at (120, 0); row 1, column 2 sits at (80 + 20,
                    // 35); GridOffset is then added to both.
                    if ((i % 2) == 0)
                    {
                        GridProperties[j, i] = SetProperty((xIncrement * j), (yIncrement * i));
                    }
                    else
                    {
                        GridProperties[j, i] = SetProperty((xIncrement * j) + extraRowSpace, (yIncrement * i));
                    }

                    //Now set if the grid is used
                    GridProperties[j, i].Real = GridPosition(j, i, i % 2);
                }
            }

            // CreateGrid appends to this list, so it must exist before CreateGrid runs. Replacing
            // it means bubbles from an earlier layout are no longer tracked in it.
            Bubbles = new List<GarageGames.Torque.T2D.T2DSceneObject>();

            // A fixed lookup for indices 0 to 25 whose values climb from 1 to 10 in runs of two or
            // three.
            CurrentLevel[0] = 1;
            CurrentLevel[1] = 1;
            CurrentLevel[2] = 1;
            CurrentLevel[3] = 2;
            CurrentLevel[4] = 2;
            CurrentLevel[5] = 3;
            CurrentLevel[6] = 3;
            CurrentLevel[7] = 4;
            CurrentLevel[8] = 4;
            CurrentLevel[9] = 4;
            CurrentLevel[10] = 5;
            CurrentLevel[11] = 5;
            CurrentLevel[12] = 5;
            CurrentLevel[13] = 6;
            CurrentLevel[14] = 6;
            CurrentLevel[15] = 6;
            CurrentLevel[16] = 7;
            CurrentLevel[17] = 7;
            CurrentLevel[18] = 7;
            CurrentLevel[19] = 8;
            CurrentLevel[20] = 8;
            CurrentLevel[21] = 8;
            CurrentLevel[22] = 9;
            CurrentLevel[23] = 9;
            CurrentLevel[24] = 9;
            CurrentLevel[25] = 10;

            return true;
        }

        /// <summary>
        /// Turns raw grid coordinates into a screen position by adding the shared GridOffset. The
        /// result starts empty (color None) and unchecked.
        /// </summary>
        public static GridProperty SetProperty(int x, int y)
        {
            GridProperty g = new GridProperty
            {
                Position = new Vector2(x, y) + GridOffset,
                Color = Properties.BubbleColor.None,
                Checked = false
            };
            return g;
        }

        /// <summary>
        /// Here x is the column and y is the row, and even receives row % 2, so it is nonzero on
        /// odd rows. Playable slots are rows 2 to 28 and columns 1 to 30, except that odd rows stop
        /// at column 29. For example, (30, 3) returns false but (30, 4) returns true.
        /// </summary>
        static bool GridPosition(int x, int y, int even)
        {
            if ((y == 0) || (y == 1) || (x == 0) || (y > 28) || (x >= 31))
                return false;

            if ((even != 0) && (x >= 30))
                return false;

            return true;
        }

        private static void RemoveCheck(GridProperty g)
        {
            g.Checked = false;
        }

        /// <summary>
        /// Fills the slots prepared by ResetGrid. It needs GridProperties to be at least 32 by 32,
        /// because both the fill and the scan index up to 31.
        /// </summary>
        public static void CreateGrid(string level)
        {
            int index = 0;

            // The level string is appended directly to the content path, so it must name an
            // existing BubbleGrid asset.
            BubbleGridLibrary.BubbleGrid capsule = Game.Instance.Content.Load<BubbleGridLibrary.BubbleGrid>("data/bubbleGrid/" + level);

            // Walks exactly the playable area from GridPosition in row-major order, consuming
            // capsule.Color sequentially. That is 14 even rows of 30 plus 13 odd rows of 29, so
            // 797 entries are read. A shorter array throws.
            for (int a = 2; a <= 28; a++)
            {
                if ((a % 2) == 0)
                {
                    for (int b = 1; b <= 30; b++)
                    {
                        // index advances even for None entries, so layout positions stay aligned
                        // with slots. A None entry leaves the slot's color as ResetGrid set it.
                        if (capsule.Color[index] != (int)Properties.BubbleColor.None)
                            GridProperties[b, a].Color = (Properties.BubbleColor)capsule.Color[index];

                        index++;
                    }
                }
                else
                {
                    for (int c = 1; c <= 29; c++)
                    {
                        if (capsule.Color[index] != (int)Properties.BubbleColor.None)
                            GridProperties[c, a].Color = (Properties.BubbleColor)capsule.Color[index];

                        index++;
                    }
                }
            }

            // Swaps each registered animated sprite using one of the ten plain color animations to
            // the matching symbol animation. This happens before the cloning loop, so any template
            // already registered is switched before it is cloned.
            if (Game.Instance.dataGame.Symbol)
            {
                foreach (T2DAnimatedSprite s in TorqueObjectDatabase.Instance.FindObjects<T2DAnimatedSprite>())
                {
                    if (s.AnimationData.Name == "redAnimation")
                    {
                        s.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redSymbolAnimation");
                    }
                    else if (s.AnimationData.Name == "blueAnimation")
                    {
                        s.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueSymbolAnimation");
                    }
                    else if (s.AnimationData.Name == "greenAnimation")
                    {
                        s.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenSymbolAnimation");
                    }
                    else if (s.AnimationData.Name == "yellowAnimation")
                    {
                        s.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowSymbolAnimation");
                    }
                    else if (s.AnimationData.Name == "purpleAnimation")
                    {
                        s.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleSymbolAnimation");
                    }
                    else if (s.AnimationData.Name == "orangeAnimation")
                    {
                        s.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeSymbolAnimation");
                    }
                    else if (s.AnimationData.Name == "tealAnimation")
                    {
                        s.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealSymbolAnimation");
                    }
                    else if (s.AnimationData.Name == "fuschiaAnimation")
                    {
                        s.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaSymbolAnimation");
                    }
                    else if (s.AnimationData.Name == "blackAnimation")
                    {
                        s.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackSymbolAnimation");
                    }
                    else if (s.AnimationData.Name == "whiteAnimation")
                    {
                        s.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteSymbolAnimation");
                    }
                }
            }

            // Scans every slot, including non-playable ones, and creates an object only where a
            // color was set.
            for (int i = 0; i <= 31; i++)
            {
                for (int ii = 0; ii <= 31; ii++)
                {
                    if (GridProperties[ii, i].Color != Properties.BubbleColor.None)
                    {
                        T2DSceneObject eb;

                        switch (GridProperties[ii, i].Color)
                        {
                            case Properties.BubbleColor.Red:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Blue:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlueSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Green:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("GreenSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Yellow:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YellowSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Purple:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PurpleSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Orange:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OrangeSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Teal:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TealSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Fuschia:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("FuschiaSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Black:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.White:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Clear:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ClearSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Rainbow:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RainbowSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Solid:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("SolidSuper").Clone() as T2DSceneObject;
                                break;

                            case Properties.BubbleColor.Permanent:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PermanentSuper").Clone() as T2DSceneObject;
                                break;

                            // Colors without a case of their own fall back to the red template.
                            default:
                                eb = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper").Clone() as T2DSceneObject;
                                break;
                        }

                        // The clone is placed at the slot's precomputed screen position.
                        eb.Position = GridProperties[ii, i].Position;

                        Bubble b = eb.Components.FindComponent<Bubble>();

                        // The Bubble component records which slot it occupies: GridLocationX is
                        // the column and GridLocationY is the row, matching the GridProperties
                        // indices.
                        b.GridBubble = true; //Make the bubble a gridBubble
                        b.GridLocationX = ii; //Gives it a X Grid Location
                        b.GridLocationY = i; //Gives it a Y Grid Location

                        // The clone is registered before being shown, so it joins the object
                        // database like the templates found above.
                        TorqueObjectDatabase.Instance.Register(eb);

                        T2DAnimatedSprite animatedSprite = eb as T2DAnimatedSprite;
                        animatedSprite.Visible = true;
                        // Pausing on frame 0 shows a still first frame until something else starts
                        // the animation.
                        animatedSprite.PauseAnimation();
                        animatedSprite.SetAnimationFrame(0);

                        Bubbles.Add(eb);

                        // Draw ties the slot back to its scene object, alongside the same object's
                        // entry in Bubbles.
                        GridProperties[ii, i].Draw = eb;
                    }
                }
            }

            // The left-right bumper is made visible and given collisions, while its second piece
            // only gets collisions. This code only turns bumpers on, never off.
            if (capsule.LeftRightBumper)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperLeftRight").Visible = true;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperLeftRight").CollisionsEnabled = true;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperLeftRight2").CollisionsEnabled = true;
            }

            // Same pattern for the top-bottom bumper: the first piece is shown and collidable, the
            // second piece is only collidable.
            if (capsule.TopBottomBumper)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperTopBottom").Visible = true;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperTopBottom").CollisionsEnabled = true;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperTopBottom2").CollisionsEnabled = true;
            }
        }
    }
}
