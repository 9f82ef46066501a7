/*
 * Runs the per-event update for the bubble grid. Each call raises a combo gauge sprite found by
 * name, then either ends the level at once or advances the shared MoveIn counter against
 * MoveInCount. That counter picks one of three looks for every sprite in Bubbles: a "1" animation
 * that plays, a plain animation that plays, or a plain animation paused on frame 0. Each look is
 * chosen from the bubble's Color and the game's Symbol flag. All animation data is fetched by name
 * from TorqueObjectDatabase, so those named objects must already be registered. MoveBubblesIn,
 * CheckWin and CheckLose supply the move, win and lose logic, and the result is written to
 * Properties.State.
 */
#region Using Directives
using GarageGames.Torque.Core;
using GarageGames.Torque.Fx;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;

#endregion

namespace StarterGame2D
{
    public static partial class Grid
    {
        /// <summary>
        /// Called on each scheduled event. Advances the combo gauge, then checks for a win. Otherwise it counts
        /// towards the next move-in of bubbles, sets the warning animations as the move-in nears, and checks
        /// for win/lose.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="schedueEventArguments"></param>
        public static void BubbleGone(object sender, ScheduledEventArguments schedueEventArguments)
        {
            // The gauge region index grows by 2 on each call and is held at 29. For example, 25
            // becomes 27 and 27 becomes 29, while 28 or any value above 27 goes straight to 29
            // through the else branch, so this code never pushes it past 29. The sprite is looked
            // up by name on every access, so a sprite named "ComboGauge" must be registered.
            if (TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("ComboGauge").MaterialRegionIndex <= 27)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("ComboGauge").MaterialRegionIndex += 2;
            }
            else
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("ComboGauge").MaterialRegionIndex = 29;
            }
            // A win found here, before the counter moves, ends the level without advancing MoveIn,
            // moving bubbles in or checking for a loss. Unlike the later win check, this path
            // plays no win sound.
            if (CheckWin())
            {
                Properties.State = Properties.GameState.LevelEnd;
                // Scans every animated sprite in the database, not only Bubbles, so any sprite
                // carrying a solid or permanent animation is switched, whether or not it is in the
                // grid.
                foreach (T2DAnimatedSprite sp in TorqueObjectDatabase.Instance.FindObjects<T2DAnimatedSprite>())
                {
                    // Both the plain and the "1" variant are matched because a sprite may be in
                    // either warning stage when the level ends. The permanent test runs first, and
                    // once a sprite is switched to an explosion the solid test no longer matches
                    // it, so each sprite gets at most one new animation.
                    if (sp.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation") || sp.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation1"))
                    {
                        // Only solid and permanent bubbles get explosions here; coloured bubbles
                        // keep whatever animation they already had.
                        sp.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentExplosionAnimation");
                        sp.PlayAnimation();
                    }
                    if (sp.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation") || sp.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation1"))
                    {
                        sp.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidExplosionAnimation");
                        sp.PlayAnimation();
                    }
                }
            }
            else
            {
                // MoveIn counts calls since the last move-in. With MoveInCount = 5 it goes 1, 2,
                // 3, 4, and on the fifth call it reaches 5, is reset to 0 and MoveBubblesIn runs,
                // so bubbles move in once every MoveInCount calls.
                MoveIn++;
                if (MoveIn >= MoveInCount)
                {
                    // The reset happens before the stage checks below. On the call that moves
                    // bubbles in, the stage is therefore chosen from MoveIn = 0, and the grid
                    // usually goes back to its idle look.
                    MoveIn = 0;
                    MoveBubblesIn();
                }

                // The stage is picked from the counter after any reset. With MoveInCount = 5,
                // MoveIn 4 takes this branch (the next call moves in), 3 takes the middle branch,
                // and 0 to 2 take the idle branch. With MoveInCount = 1, the reset value 0 already
                // satisfies 0 >= 0, so this branch runs on every call.
                if (MoveIn >= MoveInCount - 1)
                {
                    // Every element of Bubbles is treated as an animated sprite and must carry a
                    // Bubble component, whose Color picks the animation.
                    foreach (T2DSceneObject sp in Bubbles)
                    {
                        T2DAnimatedSprite fcAnimatedSprite = sp as T2DAnimatedSprite;
                        // The Symbol flag chooses between the plain colour set and the "Symbol"
                        // set for this last stage, which uses the "1" names.
                        if (!Game.Instance.dataGame.Symbol)
                        {
                            // Each case only assigns the data. A Color not listed leaves the
                            // sprite's current animation in place, and that animation is still
                            // played below.
                            switch (sp.Components.FindComponent<Bubble>().Color)
                            {
                                case Properties.BubbleColor.Red: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redAnimation1");
                                    break;
                                case Properties.BubbleColor.Blue: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueAnimation1");
                                    break;
                                case Properties.BubbleColor.Green: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenAnimation1");
                                    break;
                                case Properties.BubbleColor.Yellow: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowAnimation1");
                                    break;
                                case Properties.BubbleColor.Purple: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleAnimation1");
                                    break;
                                case Properties.BubbleColor.Orange: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeAnimation1");
                                    break;
                                case Properties.BubbleColor.Teal: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealAnimation1");
                                    break;
                                case Properties.BubbleColor.Fuschia: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaAnimation1");
                                    break;
                                case Properties.BubbleColor.Black: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackAnimation1");
                                    break;
                                case Properties.BubbleColor.White: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteAnimation1");
                                    break;
                                case Properties.BubbleColor.Solid: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation1");
                                    break;
                                case Properties.BubbleColor.Permanent: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation1");
                                    break;
                            }
                        }
                        else
                        {
                            // Symbol set for the last warning stage, still using the "1" names.
                            switch (sp.Components.FindComponent<Bubble>().Color)
                            {
                                case Properties.BubbleColor.Red: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Blue: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Green: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Yellow: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Purple: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Orange: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Teal: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Fuschia: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.Black: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackSymbolAnimation1");
                                    break;
                                case Properties.BubbleColor.White: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteSymbolAnimation1");
                                    break;
                                // Solid and Permanent keep the non-symbol "solidAnimation1" and
                                // "permanentAnimation1" names even in Symbol mode. This is why the
                                // explosion swap can match these bubbles by the same names in
                                // either mode.
                                case Properties.BubbleColor.Solid: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation1");
                                    break;
                                case Properties.BubbleColor.Permanent: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation1");
                                    break;
                            }
                        }
                        // The newly assigned animation is started for every bubble in this stage,
                        // including one whose Color matched no case.
                        fcAnimatedSprite.PlayAnimation();
                    }
                }
                else
                {
                    // Two calls before a move-in, the plain animations are assigned and played,
                    // giving a warning one call ahead of the "1" variants. With MoveInCount = 5
                    // this is MoveIn = 3.
                    if (MoveIn >= MoveInCount - 2)
                    {
                        // Uses the same name mapping as the idle branch below; this stage differs
                        // only in that the sprites are played instead of paused.
                        foreach (T2DSceneObject sp in Bubbles)
                        {
                            T2DAnimatedSprite fcAnimatedSprite = sp as T2DAnimatedSprite;
                            if (!Game.Instance.dataGame.Symbol)
                            {
                                // Plain colour set for the middle stage, chosen from each bubble's
                                // Color.
                                switch (sp.Components.FindComponent<Bubble>().Color)
                                {
                                    case Properties.BubbleColor.Red:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redAnimation");
                                        break;
                                    case Properties.BubbleColor.Blue:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueAnimation");
                                        break;
                                    case Properties.BubbleColor.Green:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenAnimation");
                                        break;
                                    case Properties.BubbleColor.Yellow:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowAnimation");
                                        break;
                                    case Properties.BubbleColor.Purple:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleAnimation");
                                        break;
                                    case Properties.BubbleColor.Orange:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeAnimation");
                                        break;
                                    case Properties.BubbleColor.Teal:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealAnimation");
                                        break;
                                    case Properties.BubbleColor.Fuschia:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaAnimation");
                                        break;
                                    case Properties.BubbleColor.Black:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackAnimation");
                                        break;
                                    case Properties.BubbleColor.White:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteAnimation");
                                        break;
                                    case Properties.BubbleColor.Solid:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation");
                                        break;
                                    case Properties.BubbleColor.Permanent:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation");
                                        break;
                                }
                            }
                            else
                            {
                                // Symbol set for the middle stage; Solid and Permanent again use
                                // the non-symbol names.
                                switch (sp.Components.FindComponent<Bubble>().Color)
                                {
                                    case Properties.BubbleColor.Red: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Blue: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Green: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Yellow: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Purple: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Orange: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Teal: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Fuschia: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Black: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.White: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Solid: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation");
                                        break;
                                    case Properties.BubbleColor.Permanent: fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation");
                                        break;
                                }
                            }
                            // Starting playback here is the only thing that separates this stage
                            // from the idle one, which assigns the same data.
                            fcAnimatedSprite.PlayAnimation();
                        }
                    }
                    else
                    {
                        // Idle stage, taken for any MoveIn below MoveInCount - 2, including the 0
                        // set right after a move-in.
                        foreach (T2DSceneObject sp in Bubbles)
                        {
                            T2DAnimatedSprite fcAnimatedSprite = sp as T2DAnimatedSprite;
                            if (!Game.Instance.dataGame.Symbol)
                            {
                                // Color is read once into clr, and it maps to the same plain names
                                // as the middle stage.
                                Properties.BubbleColor clr = sp.Components.FindComponent<Bubble>().Color;
                                switch (clr)
                                {
                                    case Properties.BubbleColor.Red:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redAnimation");
                                        break;
                                    case Properties.BubbleColor.Blue:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueAnimation");
                                        break;
                                    case Properties.BubbleColor.Green:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenAnimation");
                                        break;
                                    case Properties.BubbleColor.Yellow:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowAnimation");
                                        break;
                                    case Properties.BubbleColor.Purple:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleAnimation");
                                        break;
                                    case Properties.BubbleColor.Orange:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeAnimation");
                                        break;
                                    case Properties.BubbleColor.Teal:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealAnimation");
                                        break;
                                    case Properties.BubbleColor.Fuschia:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaAnimation");
                                        break;
                                    case Properties.BubbleColor.Black:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackAnimation");
                                        break;
                                    case Properties.BubbleColor.White:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteAnimation");
                                        break;
                                    case Properties.BubbleColor.Solid:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation");
                                        break;
                                    case Properties.BubbleColor.Permanent:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation");
                                        break;
                                }
                            }
                            else
                            {
                                // Symbol set for the idle stage, the same names the middle stage
                                // uses in Symbol mode.
                                Properties.BubbleColor clr = sp.Components.FindComponent<Bubble>().Color;
                                switch (clr)
                                {
                                    case Properties.BubbleColor.Red:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Blue:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Green:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Yellow:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Purple:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Orange:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Teal:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Fuschia:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Black:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.White:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteSymbolAnimation");
                                        break;
                                    case Properties.BubbleColor.Solid:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation");
                                        break;
                                    case Properties.BubbleColor.Permanent:
                                        fcAnimatedSprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation");
                                        break;
                                }
                            }
                            // Pausing and then going to frame 0 holds each bubble still on its
                            // first frame. This also stops any animation a warning stage left
                            // playing, so the grid looks calm again after a move-in.
                            fcAnimatedSprite.PauseAnimation();
                            fcAnimatedSprite.SetAnimationFrame(0);
                        }
                    }
                }

                // Win is checked again after the counter, any move-in and the animation updates,
                // so a win caused by this call's changes is caught before the next event.
                if (CheckWin())
                {
                    // The win sound is played through se before the state changes.
                    Game.Instance.se.Win();
                    Properties.State = Properties.GameState.LevelEnd;
                    // Same explosion swap as the early win path: every animated sprite is checked,
                    // plain and "1" variants are both matched, and permanent is tested before
                    // solid.
                    foreach (T2DAnimatedSprite sp in TorqueObjectDatabase.Instance.FindObjects<T2DAnimatedSprite>())
                    {
                        if (sp.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation") || sp.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentAnimation1"))
                        {
                            sp.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("permanentExplosionAnimation");
                            sp.PlayAnimation();
                        }
                        if (sp.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation") || sp.AnimationData == TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidAnimation1"))
                        {
                            sp.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("solidExplosionAnimation");
                            sp.PlayAnimation();
                        }
                    }
                }
                // The lose check runs even when the win check just above succeeded. If both hold,
                // GameOver is written last and replaces LevelEnd.
                if (CheckLose())
                {
                    // Music is stopped before the lose sound plays, and the state is then set to
                    // GameOver.
                    Game.Instance.se.StopMusic();
                    Game.Instance.se.Lose();
                    Properties.State = Properties.GameState.GameOver;
                }
            }
            // A full garbage collection is forced at the end of every call, whichever branch ran,
            // including the early win path.
            System.GC.Collect();
        }
    }
}
