/*
 * Runs a screen for picking one of four starting choices for an endless level. The constructor
 * binds four input handlers and registers for ticks. Left and Right keep an integer Selection
 * within 1 to 4, and each tick places the sprite named Selector at one of four x positions for it.
 * Select or Back then hands control to another scene once and marks this screen for deletion.
 */
#region Using Statements


using Microsoft.Xna.Framework;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.GUI;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.SFX;
using ValreFen;


#endregion

namespace StarterGame2D
{
    public class GUIEndlessOptions : GUISceneview, IGUIScreen, ITickObject
    {
        #region Fields
        /// <summary>
        /// Current choice, kept between 1 and 4 by Left and Right; starting at 1 puts the Selector
        /// at x = -570 on the first tick.
        /// </summary>
        int Selection = 1;
        /// <summary>
        /// One-shot guard shared by Select and Back, so only the first press of either loads a
        /// scene; it is never reset on this instance.
        /// </summary>
        bool selectAllowed = true;
        #endregion

        #region Constructor

        public GUIEndlessOptions()
        {
            // construct the style and apply to the border
            GUIStyle style = new GUIStyle();

            Name = "EndlessOptions";
            Style = style;
            Folder = GUICanvas.Instance;

            SetupInput();

            // Registering here is what makes ProcessTick run and move the Selector each tick.
            ProcessList.Instance.AddTickCallback(this);

            Game.Instance.se.MainMenuMusic();

          
        }

        #endregion
        #region input

        private void SetupInput()
        {
            // Make callback
            InputMap.MakeDelegate makeDelegate = null;

            // Break callback
            InputMap.BreakDelegate breakDelegate = null;


            // Left and Right
            breakDelegate = new InputMap.BreakDelegate(Left);
            // Only a break delegate is bound and the make delegate stays null, so each handler
            // runs on the command's break event alone.
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 262144, makeDelegate, breakDelegate);

            breakDelegate = new InputMap.BreakDelegate(Right);
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 524288, makeDelegate, breakDelegate);
            // Select and backspace
            breakDelegate = new InputMap.BreakDelegate(Select);
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 1024, makeDelegate, breakDelegate);

            breakDelegate = new InputMap.BreakDelegate(Back);
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 2048, makeDelegate, breakDelegate);

        }

        #endregion

        #region Input Callbacks
        private void Left()
        {
            // At the lower bound a press plays the error sound and leaves Selection at 1.
            if (Selection > 1)
            {
                Selection--;
                SelectSound();
            }
            else
            {
                ErrorSound();
            }

        }
        private void Right()
        {
            // The upper bound of 4 matches the four cases in ProcessTick: from 3 a press gives 4,
            // and from 4 it only plays the error sound.
            if (Selection < 4)
            {
                Selection++;
                SelectSound();
            }
            else
            {
                ErrorSound();
            }
        }
        private void Select()
        {
            if (selectAllowed)
            {
                selectAllowed = false;
                // Passes the current choice to the level loader, then resets the score, the three
                // time fields (the second to 6) and EndlessLevel to 1 for the new run.
                Game.Instance.LoadEndlessLevel(Selection);
                Properties.Score = 0;
                Properties.time1 = 0;
                Properties.time2 = 6;
                Properties.time3 = 0;
                Properties.EndlessLevel = 1;

                MarkForDelete = true;
            }
        }
        private void Back()
        {
            if (selectAllowed)
            {
                selectAllowed = false;
                // back to the main menu
                Game.Instance.LoadNewScene("EndlessOptions", "Main");
                MarkForDelete = true;
            }
        }

        #endregion

        #region Game Events
        private void SelectSound()
        {
            Game.Instance.se.Select();
        }

        private void ErrorSound()
        {
            Game.Instance.se.Error();
        }
        #endregion

        #region ITickObject
        public void ProcessTick(Move move, float dt)
        {
            // Any exception from finding or moving the Selector is swallowed, so a tick where it
            // can't be moved simply does nothing.
            try
            {
                // Maps Selection to a fixed x with y = 60: 1 gives -570, 2 gives -191, 3 gives 191
                // and 4 gives 570; any other value leaves the sprite where it is.
                switch (Selection)
                {
                    case 1:
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Selector").Position = new Vector2(-570, 60);
                        break;

                    case 2:
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Selector").Position = new Vector2(-191, 60);
                        break;

                    case 3:
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Selector").Position = new Vector2(191, 60);
                        break;

                    case 4:
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Selector").Position = new Vector2(570, 60);
                        break;

                    default:
                        break;
                }
            }
            catch
            {

            }

        }

        public void InterpolateTick(float k)
        {

        }
        #endregion
    }
}
