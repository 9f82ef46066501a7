/*
 * Handles each scheduled bubble-gone event and finds the free grid slot for a bubble position.
 * BubbleGoneCollided first asks CheckWin. On a win it plays the win sound, sets Properties.State
 * to LevelEnd and swaps every solid or permanent sprite to its explosion animation. Otherwise it
 * advances the shared MoveIn counter and calls MoveBubblesIn when the counter reaches MoveInCount.
 * It then restyles all Bubbles according to how close the next move-in is, and checks for a win
 * and a loss again. FindBubblePosition scans GridProperties row by row and returns the first real,
 * empty cell within 22 units of the given position.
 */
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Core;

namespace StarterGame2D
{
    public static partial class Grid
    {
        #region Events
        /// <summary>
        /// Scheduled-event handler that reads neither argument. Its outcome depends only on shared
        /// static state: CheckWin, CheckLose, MoveIn, MoveInCount, Bubbles and the Symbol flag on
        /// Game.Instance.dataGame. Every call ends with a forced garbage collection, whichever
        /// branch ran.
        /// </summary>
        public static void BubbleGoneCollided(object sender, ScheduledEventArguments schedueEventArguments)
        {
            // The win is tested before MoveIn is advanced, so a winning event never counts toward
            // the next move-in and MoveBubblesIn is not called on that path.
            if (CheckWin())
            {
                Game.Instance.se.Win();
                // State is set to LevelEnd here and is not changed again anywhere in this branch.
                Properties.State = Properties.GameState.LevelEnd;

                // Walks every animated sprite in the object database, not only the Bubbles
                // collection, so any sprite whose current animation is a solid or permanent one is
                // switched to an explosion.
                foreach (T2DAnimatedSprite tobj in TorqueObjectDatabase.Instance.FindObjects<T2DAnimatedSprite>())
                {
                    // Animations are matched by comparing the sprite's AnimationData reference
                    // with the objects looked up by name, so both the plain and the suffix-1
                    // variant count. The lookups are repeated for every sprite.
                    if (tobj.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation") || tobj.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation1"))
                    {
                        // The explosion data replaces the current data, and PlayAnimation starts
                        // it straight away.
                        tobj.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentExplosionAnimation");
                        tobj.PlayAnimation();
                    }
                    // This test compares against the sprite's current AnimationData, which the
                    // test above may already have replaced with the permanent explosion.
                    if (tobj.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation") || tobj.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation1"))
                    {
                        tobj.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidExplosionAnimation");
                        tobj.PlayAnimation();
                    }
                }
            }
            else
            {
                // MoveIn counts non-winning bubble-gone events since the last move-in and lives in
                // shared static state, so it carries over between calls.
                MoveIn++;
                // When the count reaches MoveInCount it wraps to 0 before MoveBubblesIn runs, so
                // the restyling below sees the reset value. Example with MoveInCount 5: MoveIn
                // goes 1, 2, 3, 4, then the fifth event makes it 5, which triggers the move-in and
                // resets it to 0.
                if (MoveIn >= MoveInCount)
                {
                    MoveIn = 0;
                    // MoveBubblesIn runs between the counter reset and the restyle, so whatever it
                    // leaves in Bubbles is what gets styled below.
                    MoveBubblesIn();
                }
                // Three styling tiers follow, chosen by how far MoveIn is from MoveInCount. With
                // MoveInCount 5, MoveIn 4 plays the suffix-1 animations, MoveIn 3 plays the plain
                // animations, and MoveIn 0, 1 or 2 holds the plain animations paused on frame 0.
                // With MoveInCount 1, MoveIn is always 0 after the wrap and 0 >= 0, so this first
                // tier is picked every time.
                if (MoveIn >= MoveInCount - 1)
                {
                    // Only the sprites in Bubbles are restyled. The cast result and the Bubble
                    // component found on each object are used directly, with no null check.
                    foreach (T2DSceneObject pobject in Bubbles)
                    {
                        T2DAnimatedSprite asprite = pobject as T2DAnimatedSprite;
                        // The Symbol flag chooses between the plain colour animations and the
                        // Symbol ones. Only the coloured cases differ between the two switches.
                        if (!Game.Instance.dataGame.Symbol)
                        {
                            // Each colour maps to its animation name with suffix 1. A colour with
                            // no case, for example None, leaves AnimationData as it was, but the
                            // sprite is still played below.
                            switch (pobject.Components.FindComponent<Bubble>().Color)
                            {
                                case Properties.BubbleColor.Red:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redAnimation1");
                                    break;
                                case Properties.BubbleColor.Blue:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueAnimation1");
                                    break;
                                case Properties.BubbleColor.Green:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenAnimation1");
                                    break;
                                case Properties.BubbleColor.Yellow:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowAnimation1");
                                    break;
                                case Properties.BubbleColor.Purple:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleAnimation1");
                                    break;
                                case Properties.BubbleColor.Orange:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeAnimation1");
                                    break;
                                case Properties.BubbleColor.Teal:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealAnimation1");
                                    break;
                                case Properties.BubbleColor.Fuschia:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaAnimation1");
                                    break;
                                case Properties.BubbleColor.Black:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackAnimation1");
                                    break;
                                case Properties.BubbleColor.White:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteAnimation1");
                                    break;
                                case Properties.BubbleColor.Solid:
                                    // Solid and Permanent map to the same names in both Symbol
                                    // modes. These are the same names the win explosion pass looks
                                    // for.
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation1");
                                    break;
                                case Properties.BubbleColor.Permanent:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation1");
                                    break;
                            }
                        }
                        else
                        {
                            // Same colour mapping as the switch above, using the Symbol animation
                            // names; Solid and Permanent are unchanged.
                            switch (pobject.Components.FindComponent<Bubble>().Color)
                            {
                                case Properties.BubbleColor.Red:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Blue:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Green:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Yellow:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Purple:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Orange:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Teal:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Fuschia:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Black:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.White:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Solid:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation1");
                                    break;
                                case Properties.BubbleColor.Permanent:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation1");
                                    break;
                            }
                        }
                        // In this tier every bubble is played, whatever its colour.
                        asprite.PlayAnimation();
                    }
                }
                else if (MoveIn >= MoveInCount - 2)
                {
                    // Second tier: reached only when MoveIn equals MoveInCount - 2, since the
                    // first test has already failed. It assigns the animations without the 1
                    // suffix and plays them.
                    foreach (T2DSceneObject pobject in Bubbles)
                    {
                        T2DAnimatedSprite asprite = pobject as T2DAnimatedSprite;
                        if (!Game.Instance.dataGame.Symbol)
                        {
                            // These are the same unsuffixed names the third tier assigns, so the
                            // two tiers differ only in whether the sprite animates.
                            switch (pobject.Components.FindComponent<Bubble>().Color)
                            {
                                case Properties.BubbleColor.Red:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redAnimation");
                                    break;
                                case Properties.BubbleColor.Blue:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueAnimation");
                                    break;
                                case Properties.BubbleColor.Green:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenAnimation");
                                    break;
                                case Properties.BubbleColor.Yellow:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowAnimation");
                                    break;
                                case Properties.BubbleColor.Purple:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleAnimation");
                                    break;
                                case Properties.BubbleColor.Orange:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeAnimation");
                                    break;
                                case Properties.BubbleColor.Teal:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealAnimation");
                                    break;
                                case Properties.BubbleColor.Fuschia:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaAnimation");
                                    break;
                                case Properties.BubbleColor.Black:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackAnimation");
                                    break;
                                case Properties.BubbleColor.White:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteAnimation");
                                    break;
                                case Properties.BubbleColor.Solid:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation");
                                    break;
                                case Properties.BubbleColor.Permanent:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation");
                                    break;
                            }
                        }
                        else
                        {
                            switch (pobject.Components.FindComponent<Bubble>().Color)
                            {
                                case Properties.BubbleColor.Red:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Blue:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Green:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Yellow:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Purple:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Orange:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Teal:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Fuschia:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Black:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.White:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Solid:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation");
                                    break;
                                case Properties.BubbleColor.Permanent:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation");
                                    break;
                            }
                        }
                        // Unlike in the third tier, these sprites are left animating.
                        asprite.PlayAnimation();
                    }
                }
                else
                {
                    // Third tier: any MoveIn below MoveInCount - 2, including 0 right after a
                    // move-in. It assigns the same unsuffixed animations as the second tier.
                    foreach (T2DSceneObject pobject in Bubbles)
                    {
                        T2DAnimatedSprite asprite = pobject as T2DAnimatedSprite;
                        if (!Game.Instance.dataGame.Symbol)
                        {
                            switch (pobject.Components.FindComponent<Bubble>().Color)
                            {
                                case Properties.BubbleColor.Red:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redAnimation");
                                    break;
                                case Properties.BubbleColor.Blue:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueAnimation");
                                    break;
                                case Properties.BubbleColor.Green:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenAnimation");
                                    break;
                                case Properties.BubbleColor.Yellow:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowAnimation");
                                    break;
                                case Properties.BubbleColor.Purple:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleAnimation");
                                    break;
                                case Properties.BubbleColor.Orange:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeAnimation");
                                    break;
                                case Properties.BubbleColor.Teal:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealAnimation");
                                    break;
                                case Properties.BubbleColor.Fuschia:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaAnimation");
                                    break;
                                case Properties.BubbleColor.Black:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackAnimation");
                                    break;
                                case Properties.BubbleColor.White:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteAnimation");
                                    break;
                                case Properties.BubbleColor.Solid:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation");
                                    break;
                                case Properties.BubbleColor.Permanent:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation");
                                    break;
                            }
                        }
                        else
                        {
                            switch (pobject.Components.FindComponent<Bubble>().Color)
                            {
                                case Properties.BubbleColor.Red:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Blue:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Green:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Yellow:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Purple:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Orange:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Teal:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Fuschia:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Black:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.White:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteSymbolAnimation");
                                    break;
                                case Properties.BubbleColor.Solid:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation");
                                    break;
                                case Properties.BubbleColor.Permanent:
                                    asprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation");
                                    break;
                            }
                        }
                        // Pausing and then setting frame 0 holds each bubble on the first frame of
                        // its newly assigned animation.
                        asprite.PauseAnimation();
                        asprite.SetAnimationFrame(0);
                    }
                }
                // The win is tested again after the counter step, any MoveBubblesIn and the
                // restyle. A win here has the same effects as the check at the top of the handler.
                if (CheckWin())
                {
                    Game.Instance.se.Win();
                    Properties.State = Properties.GameState.LevelEnd;

                    // Same explosion pass as in the winning branch. The restyle above has just put
                    // solid and permanent bubbles back on one of the animations this pass matches.
                    foreach (T2DAnimatedSprite tobj in TorqueObjectDatabase.Instance.FindObjects<T2DAnimatedSprite>())
                    {
                        if (tobj.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation") || tobj.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation1"))
                        {
                            tobj.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentExplosionAnimation");
                            tobj.PlayAnimation();
                        }
                        if (tobj.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation") || tobj.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation1"))
                        {
                            tobj.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidExplosionAnimation");
                            tobj.PlayAnimation();
                        }
                    }
                }

                // CheckLose runs even if the second win check just succeeded. When both hold,
                // State ends as GameOver because this assignment comes last.
                if (CheckLose())
                {
                    // Music is stopped before the lose sound is started.
                    Game.Instance.se.StopMusic();
                    Game.Instance.se.Lose();
                    Properties.State = Properties.GameState.GameOver;
                }
            }
            // Forces a full collection after every event, in either branch.
            System.GC.Collect();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the first cell, in row-by-row scan order, that is marked Real, holds no colour
        /// and lies within 22 units of bubblePosition. (0, 0) doubles as the not-found result.
        /// Column 0 is never visited, so a real match can never be (0, 0).
        /// </summary>
        private static GridVertex FindBubblePosition(Vector2 bubblePosition)
        {
            // Because x starts at 0 and is incremented before any test, (1, 0) is the first cell
            // examined.
            int x = 0;
            int y = 0;

            // The result starts at (0, 0) and changes only when a matching cell is found.
            GridVertex gridVertex = new GridVertex(0, 0);
            try
            {
                // The bound on y is checked only after each step. So once y reaches GridSize and x
                // wraps, the body indexes row GridSize + 1 before the loop can end.
                do
                {
                    // x runs from 1 to GridSize - 1. On wrapping it returns to 1, not 0, and the
                    // row advances. With GridSize 4 the order is (1,0), (2,0), (3,0), (1,1),
                    // (2,1), (3,1), (1,2) and so on.
                    if (x < GridSize - 1)
                        x++;
                    else
                    {
                        x = 1;
                        y++;
                    }

                    // Cells not marked Real are skipped without a distance test.
                    if (GridProperties[x, y].Real)
                    {
                        // The distance test is inclusive, so a point exactly 22 units away still
                        // matches. When several free cells are in range, scan order decides, not
                        // nearness.
                        if ((Vector2.Distance(bubblePosition, GridProperties[x, y].Position) <= 22) && (GridProperties[x, y].Color == Properties.BubbleColor.None))
                        {
                            gridVertex.x = x;
                            gridVertex.y = y;

                            // The first qualifying cell ends the scan at once.
                            return gridVertex;
                        }
                    }
                } while (y <= GridSize);

                // Reached when no cell qualified before y passed GridSize; the untouched (0, 0) is
                // returned.
                return gridVertex;
            }
            catch
            {
                // Any exception raised while indexing GridProperties or reading a cell is
                // swallowed here. The caller gets (0, 0), exactly as when nothing matched.
                return gridVertex;
            }
        }
        #endregion
    }
}
