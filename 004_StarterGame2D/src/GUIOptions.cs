/*
 * Runs an options screen where one player moves a selector through five rows and changes settings
 * kept in Game.Instance.dataGame. The constructor binds six commands for the single active player,
 * registers for ticks and starts the menu music. Input handlers only change Selection or the
 * settings. ProcessTick redraws the selector, the screen-choice highlight, the symbol frame and
 * the volume frames from that state on every tick. Rows 1 and 2 are volumes from 0 to 4, rows 3
 * and 4 are on/off toggles, and row 5 opens the high score scene.
 */
using Microsoft.Xna.Framework;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.XNA;
using ValreFen;

namespace StarterGame2D
{
    public class GUIOptions : GUISceneview, ITickObject
    {
        /// <summary>
        /// Each command code is a single distinct bit (for example 65536 is 2^16), and each one is
        /// passed to BindCommand as the command to react to.
        /// </summary>
        private const int UpCommand = 65536;
        private const int DownCommand = 131072;
        private const int LeftCommand = 262144;
        private const int RightCommand = 524288;
        private const int SelectCommand = 1024;
        private const int BackCommand = 2048;

        /// <summary>
        /// Current row, kept between 1 and 5 by Up and Down; ProcessTick maps each value to a
        /// selector height.
        /// </summary>
        int Selection = 1;
        /// <summary>
        /// Cleared as soon as a scene change starts, so HighScore and Back each act at most once.
        /// </summary>
        bool selectAllowed = true;

        /// <summary>
        /// Makes this view a child of the GUI canvas, binds input, then registers for ticks so
        /// ProcessTick keeps the display in step with the settings.
        /// </summary>
        public GUIOptions()
        {
            GUIStyle style = new GUIStyle();
            Name = "Game";
            Style = style;
            Folder = GUICanvas.Instance;
            SetupInput();
            ProcessList.Instance.AddTickCallback(this);
            Game.Instance.se.MainMenuMusic();
        }


        /// <summary>
        /// All six commands are bound only for the player index in
        /// FBEngine.playerManager.OnlyPlayer, so other controllers get no response on this screen;
        /// Select goes to HighScore, which acts only on row 5.
        /// </summary>
        private void SetupInput()
        {
            InputMap.BindCommand((int)FBEngine.playerManager.OnlyPlayer, UpCommand, null, Up);
            InputMap.BindCommand((int)FBEngine.playerManager.OnlyPlayer, DownCommand, null, Down);
            InputMap.BindCommand((int)FBEngine.playerManager.OnlyPlayer, LeftCommand, null, Left);
            InputMap.BindCommand((int)FBEngine.playerManager.OnlyPlayer, RightCommand, null, Right);
            InputMap.BindCommand((int)FBEngine.playerManager.OnlyPlayer, SelectCommand, null, HighScore);
            InputMap.BindCommand((int)FBEngine.playerManager.OnlyPlayer, BackCommand, null, Back);
        }

        /// <summary>
        /// At row 1 it plays the error sound instead of wrapping; otherwise it plays the select
        /// sound and moves up one row.
        /// </summary>
        private void Up()
        {
            if (Selection != 1)
            {
                SelectSound();
                Selection--;
            }
            else Error();
        }

        /// <summary>
        /// At row 5 it plays the error sound instead of wrapping; otherwise it moves down one row.
        /// </summary>
        private void Down()
        {
            if (Selection != 5)
            {
                SelectSound();
                Selection++;
            }
            else Error();
        }

        /// <summary>
        /// Lowers the setting on the current row. Volumes stop at 0 and toggles can only be
        /// switched off, and reaching the limit plays the error sound. Row 5 has nothing to adjust.
        /// </summary>
        private void Left()
        {
            switch (Selection)
            {
                default:
                    break;
                case 1:
                    if (Game.Instance.dataGame.SoundVolume > 0)
                    {
                        Game.Instance.dataGame.SoundVolume--;
                        SelectSound();
                    }
                    else Error();
                    break;
                case 2:
                    if (Game.Instance.dataGame.MusicVolume > 0)
                    {
                        Game.Instance.dataGame.MusicVolume--;
                        // The music row calls se.Update rather than playing the select sound.
                        Game.Instance.se.Update();
                    }
                    else Error();
                    break;
                case 3:
                    if (Game.Instance.dataGame.GoodScreen == true)
                    {
                        // A successful change to the screen toggle plays no sound, in either
                        // direction.
                        Game.Instance.dataGame.GoodScreen = false;
                    }
                    else Error();
                    break;
                case 4:
                    if (Game.Instance.dataGame.Symbol == true)
                    {
                        Game.Instance.dataGame.Symbol = false;
                        SelectSound();
                    }
                    else Error();
                    break;
                case 5:
                    Error();
                    break;
            }
        }

        /// <summary>
        /// Mirrors Left: a volume rises by one up to 4 (3 becomes 4, and the next press gives the
        /// error sound), and toggles can only be switched on.
        /// </summary>
        private void Right()
        {
            switch (Selection)
            {
                default:
                    break;
                case 1:
                    if (Game.Instance.dataGame.SoundVolume < 4)
                    {
                        Game.Instance.dataGame.SoundVolume++;
                        SelectSound();
                    }
                    else Error();
                    break;
                case 2:
                    if (Game.Instance.dataGame.MusicVolume < 4)
                    {
                        Game.Instance.dataGame.MusicVolume++;
                        Game.Instance.se.Update();
                    }
                    else Error();
                    break;
                case 3:
                    if (Game.Instance.dataGame.GoodScreen == false)
                    {
                        Game.Instance.dataGame.GoodScreen = true;
                    }
                    else Error();
                    break;
                case 4:
                    if (Game.Instance.dataGame.Symbol == false)
                    {
                        Game.Instance.dataGame.Symbol = true;
                        SelectSound();
                    }
                    else Error();
                    break;
                case 5:
                    Error();
                    break;
            }
        }

        private void SelectSound()
        {
            Game.Instance.se.Select();
        }

        private void Error()
        {
            Game.Instance.se.Error();
        }

        /// <summary>
        /// Bound to Select. Only row 5 leads anywhere and other rows give the error sound; once
        /// selectAllowed is false, presses are ignored without any sound.
        /// </summary>
        private void HighScore()
        {
            if (selectAllowed)
            {
                if (Selection == 5)
                {
                    selectAllowed = false;
                    Game.Instance.LoadNewScene("Options", "HighScore");
                    // Flags this view for deletion after the high score scene has been requested.
                    MarkForDelete = true;
                }
                else Error();
            }
        }

        /// <summary>
        /// Any row works here. The game saves only when AutoSave is on, and the save runs before
        /// the switch to the main scene is requested.
        /// </summary>
        private void Back()
        {
            if (selectAllowed)
            {
                selectAllowed = false;
                if (Properties.AutoSave == true)
                {
                    Game.Instance.SaveGame();
                }
                Game.Instance.LoadNewScene("Options", "Main");
                MarkForDelete = true;
            }
        }

        /// <summary>
        /// Rebuilds the display each tick from Selection and dataGame, so a setting change shows on
        /// the next tick. Sprites are looked up by name every time; if a lookup or assignment
        /// throws, the empty catch swallows it and skips the rest of that tick's updates.
        /// </summary>
        public void ProcessTick(Move move, float dt)
        {
            try
            {
                // The selector x stays at -450, while y goes from -295 at row 1 to 265 at row 5.
                switch (Selection)
                {
                    case 1:
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("selector").Position = new Vector2(-450, -295);
                        break;
                    case 2:
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("selector").Position = new Vector2(-450, -155);
                        break;
                    case 3:
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("selector").Position = new Vector2(-450, -25);
                        break;
                    case 4:
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("selector").Position = new Vector2(-450, 125);
                        break;
                    case 5:
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("selector").Position = new Vector2(-450, 265);
                        break;
                    default:
                        break;
                }

                // The chosen screen option is drawn fully visible and the other one is dimmed to
                // 0.35.
                if (Game.Instance.dataGame.GoodScreen == true)
                {
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("goodScreen").VisibilityLevel = 1;
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("badScreen").VisibilityLevel = 0.35f;
                }
                else
                {
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("badScreen").VisibilityLevel = 1;
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("goodScreen").VisibilityLevel = 0.35f;
                }

                // The bubbleSymbol sprite shows material region 1 when Symbol is on and region 0
                // when it is off.
                if (Game.Instance.dataGame.Symbol == true)
                {
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("bubbleSymbol").MaterialRegionIndex = 1;
                }
                else
                {
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("bubbleSymbol").MaterialRegionIndex = 0;
                }

                // Volume values 0 to 4 are used directly as material region indices, so a volume
                // of 3 shows region 3.
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("soundVolume").MaterialRegionIndex = Game.Instance.dataGame.SoundVolume;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("musicVolume").MaterialRegionIndex = Game.Instance.dataGame.MusicVolume;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Required by ITickObject; nothing is interpolated between ticks.
        /// </summary>
        public void InterpolateTick(float k)
        {
            
        }
    }
}
