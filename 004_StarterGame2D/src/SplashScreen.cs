/*
 * Plays a timed splash sequence and then loads the next scene. A GUI view registers itself for
 * tick callbacks and moves through numbered stages, using Count as the tick counter within each
 * stage. The sprite named "Overlay" is faded by changing its visibility level by 0.022 per tick.
 * This happens in three rounds: the sprites named "TorqueXLogo" and then "SelsaToLogo" are hidden
 * after their rounds, and the third round shows whatever remains. The final stage takes the view
 * off the tick list, loads the scene, and marks the view for deletion.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GarageGames.Torque.Core;
using GarageGames.Torque.Core.Xml;
using GarageGames.Torque.GUI;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Platform;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Util;
using GarageGames.Torque.T2D;

namespace StarterGame2D
{
    public class SplashScreen : GUISceneview, IGUIScreen, ITickObject
    {
        /// <summary>
        /// Stage selects the step in the switch below. Count is reset to 0 each time Stage
        /// advances.
        /// </summary>
        int Count = 0;
        int Stage = 0;
        
        /// <summary>
        /// All durations are counted in ticks. Because the checks use &lt;=, a stage with Wait 25
        /// increments Count 26 times and advances on the 27th tick.
        /// </summary>
        int Wait = 25;
        int Show = 120;
        int Reveal = 45;
        int Hide = 45;

        /// <summary>
        /// Registering the tick callback in the constructor starts the sequence as soon as the
        /// screen is created.
        /// </summary>
        public SplashScreen()
        {
            GUIStyle p_Style = new GUIStyle();
            this.Name = "SplashScreen";
            this.Style = p_Style;
            this.Folder = GUICanvas.Instance;

            ProcessList.Instance.AddTickCallback(this);
        }

        public void ProcessTick(Move move, float dt)
        {
            switch (Stage)
            {
                // Waits before the first reveal.
                case 0: //wait
                    if (Count <= Wait)
                        Count++;
                    else
                    {
                        Count = 0;
                        Stage++;
                    }
                    break;
                case 1: //fadein
                    if (Count <= Reveal)
                    {
                        Count++;
                        T2DStaticSprite overlay = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay");
                        // Reveal 45 gives 46 steps of 0.022, a total of 1.012, so the level dips
                        // just below zero before it is set to exactly 0 on the next tick.
                        overlay.VisibilityLevel -= .022f;
                    }
                    else
                    {
                        Count = 0;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").VisibilityLevel = 0;
                        // The overlay is also hidden, so that it does not cover the logo while the
                        // logo is shown.
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").Visible = false;
                        Stage++;
                    }
                    break;
                case 2: //torqueXShow
                    if (Count <= Show)
                        Count++;
                    else
                    {
                        Count = 0;
                        // The overlay is shown again at level 0 before the fade-out. Without this,
                        // the visibility changes in the next stage would not be seen.
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").Visible = true;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").VisibilityLevel = 0;
                        Stage++;
                    }
                    break;
                case 3: //torqueXFadeOut
                    if (Count <= Hide)
                    {
                        Count++;
                        T2DStaticSprite overlay = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay");
                        // Hide 45 likewise adds 1.012 in total, and the next tick sets the level
                        // to exactly 1.
                        overlay.VisibilityLevel += .022f;
                    }
                    else
                    {
                        Count = 0;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").VisibilityLevel = 1;
                        Stage++;
                    }
                    break;
                // Runs for a single tick, which hides the first logo behind the fully visible
                // overlay.
                case 4: //end
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("TorqueXLogo").Visible = false;
                    Stage++;
                    break;
                case 5: //wait
                    if (Count <= Wait)
                        Count++;
                    else
                    {
                        Count = 0;
                        Stage++;
                    }
                    break;
                // Stages 5 to 8 repeat the wait, reveal, show and fade-out cycle for the second
                // logo.
                case 6: //fadein
                    if (Count <= Reveal)
                    {
                        Count++;
                        T2DStaticSprite overlay = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay");
                        overlay.VisibilityLevel -= .022f;
                    }
                    else
                    {
                        Count = 0;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").VisibilityLevel = 0;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").Visible = false;
                        Stage++;
                    }
                    break;
                case 7: //selsaToShow
                    if (Count <= Show)
                        Count++;
                    else
                    {
                        Count = 0;
                        Stage++;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").Visible = true;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").VisibilityLevel = 0;
                    }
                    break;
                case 8: //selsaToFadeOut
                    if (Count <= Hide)
                    {
                        Count++;
                        T2DStaticSprite overlay = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay");
                        overlay.VisibilityLevel += .022f;
                    }
                    else
                    {
                        Count = 0;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").VisibilityLevel = 1;
                        Stage++;
                    }
                    break;
                case 9: //wait
                    if (Count <= Wait)
                        Count++;
                    else
                    {
                        Count = 0;
                        Stage++;
                    }
                    break;
                case 10: //end
                    // Hides the second logo, also in a single tick.
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SelsaToLogo").Visible = false;
                    Stage++;
                    break;
                case 11: //wait
                    if (Count <= Wait)
                        Count++;
                    else
                    {
                        Count = 0;
                        Stage++;

                        // Unlike the earlier rounds, this round sets the overlay to visible at
                        // level 1 itself before the third reveal.
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").Visible = true;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").VisibilityLevel = 1;
                    }
                    break;
                case 12: //fadein
                    if (Count <= Reveal)
                    {
                        Count++;
                        T2DStaticSprite overlay = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay");
                        overlay.VisibilityLevel -= .022f;
                    }
                    else
                    {
                        Count = 0;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").VisibilityLevel = 0;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").Visible = false;
                        Stage++;
                    }
                    break;
                // This show stage and the fade-out that follows finish the third round before the
                // scene change.
                case 13: //show
                    if (Count <= Show)
                        Count++;
                    else
                    {
                        Count = 0;
                        Stage++;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").Visible = true;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").VisibilityLevel = 0;
                    }
                    break;
                case 14: //fadeOut
                    if (Count <= Hide)
                    {
                        Count++;
                        T2DStaticSprite overlay = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay");
                        overlay.VisibilityLevel += .022f;
                    }
                    else
                    {
                        Count = 0;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Overlay").VisibilityLevel = 1;
                        Stage++;
                    }
                    break;
                case 15: //next screen
                    // Taking the view off the tick list first stops any further ticks from running
                    // this switch after the scene change.
                    ProcessList.Instance.RemoveObject(this);
                    Game.Instance.LoadNewScene("SplashScreen", "Start");
                    this.MarkForDelete = true;
                    break;
            }
        }

        public void InterpolateTick(float k)
        {
        }
    }
}
