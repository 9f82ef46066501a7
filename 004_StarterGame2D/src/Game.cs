/*
 * Runs the game's top level. Main creates the single Game, which Instance exposes. On start-up,
 * BeginRun wires up the controller and player managers, gamer services and a shared save device,
 * then finishbeginrun creates the sound engine, fixes the frame step and shows the splash screen.
 * After that, menu changes go through LoadNewScene, which unloads the scene being left and loads
 * the next one with its GUI control. LoadLevel and LoadEndlessLevel rebuild the grid, load the
 * level scene and replace the GUIGame control held in the static game field. Saving and loading
 * write dataGame to XML and read it back through the save device, and both skip the device in
 * trial mode.
 */
#region Using directives

using System;
using System.Xml.Serialization;
using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using GarageGames.Torque.Platform;
using GarageGames.Torque.Core;
using GarageGames.Torque.GameUtil;
using GarageGames.Torque.GUI;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Util;
using GarageGames.Torque.XNA;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Materials;

using GarageGames.Torque.T2D;

using ValreFen;
using PlayerManager = ValreFen.PlayerManager;

using Microsoft.Xna.Framework.GamerServices;

#endregion

namespace StarterGame2D
{
    /// <summary>
    /// The main game for this project.
    /// </summary>
    public class Game : TorqueGame
    {
        /// <summary>
        /// Created in finishbeginrun and used by the scene and level loaders for music, so it must
        /// exist before any of them runs.
        /// </summary>
        public SoundEngine se;

        /// <summary>
        /// One serializer for the GameData type, built with the instance and shared by Serialize
        /// and Deserialize.
        /// </summary>
        private XmlSerializer serializer = new XmlSerializer(typeof(global::Data.GameData));

        /// <summary>
        /// Set by Main before Run, so Instance already returns the game when BeginRun and later
        /// code read it.
        /// </summary>
        private static Game _myGame;
        /// <summary>
        /// GUI control for the level being played; both level loaders mark the previous one for
        /// deletion and replace it.
        /// </summary>
        private static GUIGame game;
        /// <summary>
        /// Kept so that leaving the Start scene can mark this control for deletion and clear it.
        /// </summary>
        private static GUIStart start;

        /// <summary>
        /// Refers to the same object as sharedSaveDevice once BeginRun has run; the save, load and
        /// existence checks go through it and treat null as having no device.
        /// </summary>
        private EasyStorage.SaveDevice saveDevice;

        public EasyStorage.SharedSaveDevice sharedSaveDevice;

        /// <summary>
        /// Data written and read by the save methods; a successful load replaces this object with
        /// the deserialized one.
        /// </summary>
        public Data.GameData dataGame;

        public static Game Instance
        {
            get
            {
                return _myGame;
            }
        }

        public static void Main()
        {
            _myGame = new Game();
            _myGame.Run();
        }

        //Make sure to unload scene
        public void LoadNewScene(string sceneFrom, string sceneTo)
        {
            // Leaving a scene: each known name unloads its scene file, and a name without a case,
            // such as an empty or misspelt one, unloads nothing.
            switch (sceneFrom)
            {
                case "SplashScreen":
                    SceneLoader.Unload("data\\levels\\splashScreen.txscene");
                    break;

                case "Start":
                    SceneLoader.Unload("data\\levels\\start.txscene");
                    // The Start control is deleted and the field cleared, so a later move to Start
                    // builds a fresh control.
                    start.MarkForDelete = true;
                    start = null;
                    break;

                case "Main":
                    SceneLoader.Unload("data\\levels\\mainMenu.txscene");
                    break;

                case "LevelSelect":
                    SceneLoader.Unload("data\\levels\\levelSelect.txscene");
                    break;

                case "EndlessOptions":
                    SceneLoader.Unload("data\\levels\\endlessOptions.txscene");
                    break;

                case "Options":
                    SceneLoader.Unload("data\\levels\\options.txscene");
                    break;

                case "Help":
                    SceneLoader.Unload("data\\levels\\help.txscene");
                    break;

                // The second switch has no Level case; levels are loaded by LoadLevel and
                // LoadEndlessLevel instead.
                case "Level":
                    SceneLoader.Unload("data\\levels\\level.txscene");

                    break;

                case "EnterHighScore":
                    SceneLoader.Unload("data\\levels\\highScoreEnter.txscene");
                    break;

                case "HighScore":
                    SceneLoader.Unload("data\\levels\\highScore.txscene");
                    break;

                default:
                    break;
            }



            // Entering a scene: its file is loaded first, then a new GUI control for it becomes
            // the canvas content, replacing whatever was shown. Names without a case, including
            // SplashScreen and Level, load nothing here.
            switch (sceneTo)
            {
                case "Start":
                    SceneLoader.Load("data\\levels\\start.txscene");
                    start = new GUIStart();
                    GUICanvas.Instance.SetContentControl(start);
                    break;

                case "Main":
                    SceneLoader.Load("data\\levels\\mainMenu.txscene");
                    GUIMainMenu main = new GUIMainMenu();
                    GUICanvas.Instance.SetContentControl(main);
                    break;

                case "LevelSelect":
                    SceneLoader.Load("data\\levels\\levelSelect.txscene");
                    GUILevelSelect levelSelect = new GUILevelSelect();
                    GUICanvas.Instance.SetContentControl(levelSelect);
                    break;

                case "EndlessOptions":
                    SceneLoader.Load("data\\levels\\endlessOptions.txscene");
                    GUIEndlessOptions endlessOptions = new GUIEndlessOptions();
                    GUICanvas.Instance.SetContentControl(endlessOptions);
                    break;

                case "Options":
                    SceneLoader.Load("data\\levels\\options.txscene");
                    GUIOptions options = new GUIOptions();
                    GUICanvas.Instance.SetContentControl(options);
                    break;

                case "Help":
                    SceneLoader.Load("data\\levels\\help.txscene");
                    GUIHelp help = new GUIHelp();
                    GUICanvas.Instance.SetContentControl(help);
                    break;

                case "HighScore":
                    SceneLoader.Load("data\\levels\\highScore.txscene");

                    GUIHighScore highScore;
                    // The high score screen gets true only when it is reached from Options; from
                    // any other scene it gets false.
                    if (sceneFrom == "Options")
                        highScore = new GUIHighScore(true);
                    else highScore = new GUIHighScore(false);

                    GUICanvas.Instance.SetContentControl(highScore);
                    break;

                default:
                    break;
            }

            // Every target except Start switches to main menu music, including a name that matched
            // no case above.
            if (sceneTo != "Start")
            {
                se.MainMenuMusic();
            }
        }

        /// <summary>
        /// Loads a campaign level named like 1-1. It resets the grid, unloads the scene being left,
        /// maps the name to a level number and picks music and backdrop from that number. It then
        /// loads the level scene, swaps in a fresh GUIGame and builds the grid from the same name.
        /// </summary>
        public void LoadLevel(bool fromLevelSelect, string levelToLoad)
        {
            Grid.ResetGrid();

            // Coming from level select unloads that menu; otherwise the level scene itself is
            // unloaded before it is loaded again below.
            if (fromLevelSelect)
            {
                SceneLoader.Unload("data\\levels\\levelSelect.txscene");
            }

            else SceneLoader.Unload("data\\levels\\level.txscene");

            // Numbers run on across worlds: world 1 has five levels, 2 has nine, 3 eleven, 4
            // fifteen, 5 eleven, 6 nine and 7 five, 65 in all. For example, 3-2 follows 5 + 9 = 14
            // earlier levels plus 3-1, giving 16. An unknown name leaves CurrentLevel at its
            // previous value.
            switch (levelToLoad)
            {

                case "1-1":
                    Properties.CurrentLevel = 1;
                    break;

                case "1-2":
                    Properties.CurrentLevel = 2;
                    break;

                case "1-3":
                    Properties.CurrentLevel = 3;
                    break;

                case "1-4":
                    Properties.CurrentLevel = 4;
                    break;

                case "1-5":
                    Properties.CurrentLevel = 5;
                    break;


                case "2-1":
                    Properties.CurrentLevel = 6;
                    break;

                case "2-2":
                    Properties.CurrentLevel = 7;
                    break;

                case "2-3":
                    Properties.CurrentLevel = 8;
                    break;

                case "2-4":
                    Properties.CurrentLevel = 9;
                    break;

                case "2-5":
                    Properties.CurrentLevel = 10;
                    break;


                case "2-6":
                    Properties.CurrentLevel = 11;
                    break;

                case "2-7":
                    Properties.CurrentLevel = 12;
                    break;

                case "2-8":
                    Properties.CurrentLevel = 13;
                    break;

                case "2-9":
                    Properties.CurrentLevel = 14;
                    break;


                case "3-1":
                    Properties.CurrentLevel = 15;
                    break;

                case "3-2":
                    Properties.CurrentLevel = 16;
                    break;

                case "3-3":
                    Properties.CurrentLevel = 17;
                    break;

                case "3-4":
                    Properties.CurrentLevel = 18;
                    break;

                case "3-5":
                    Properties.CurrentLevel = 19;
                    break;


                case "3-6":
                    Properties.CurrentLevel = 20;
                    break;

                case "3-7":
                    Properties.CurrentLevel = 21;
                    break;

                case "3-8":
                    Properties.CurrentLevel = 22;
                    break;

                case "3-9":
                    Properties.CurrentLevel = 23;
                    break;

                case "3-10":
                    Properties.CurrentLevel = 24;
                    break;

                case "3-11":
                    Properties.CurrentLevel = 25;
                    break;

                case "4-1":
                    Properties.CurrentLevel = 26;
                    break;

                case "4-2":
                    Properties.CurrentLevel = 27;
                    break;

                case "4-3":
                    Properties.CurrentLevel = 28;
                    break;

                case "4-4":
                    Properties.CurrentLevel = 29;
                    break;

                case "4-5":
                    Properties.CurrentLevel = 30;
                    break;


                case "4-6":
                    Properties.CurrentLevel = 31;
                    break;

                case "4-7":
                    Properties.CurrentLevel = 32;
                    break;

                case "4-8":
                    Properties.CurrentLevel = 33;
                    break;

                case "4-9":
                    Properties.CurrentLevel = 34;
                    break;

                case "4-10":
                    Properties.CurrentLevel = 35;
                    break;

                case "4-11":
                    Properties.CurrentLevel = 36;
                    break;

                case "4-12":
                    Properties.CurrentLevel = 37;
                    break;

                case "4-13":
                    Properties.CurrentLevel = 38;
                    break;

                case "4-14":
                    Properties.CurrentLevel = 39;
                    break;

                case "4-15":
                    Properties.CurrentLevel = 40;
                    break;

                case "5-1":
                    Properties.CurrentLevel = 41;
                    break;

                case "5-2":
                    Properties.CurrentLevel = 42;
                    break;

                case "5-3":
                    Properties.CurrentLevel = 43;
                    break;

                case "5-4":
                    Properties.CurrentLevel = 44;
                    break;

                case "5-5":
                    Properties.CurrentLevel = 45;
                    break;

                case "5-6":
                    Properties.CurrentLevel = 46;
                    break;

                case "5-7":
                    Properties.CurrentLevel = 47;
                    break;

                case "5-8":
                    Properties.CurrentLevel = 48;
                    break;

                case "5-9":
                    Properties.CurrentLevel = 49;
                    break;

                case "5-10":
                    Properties.CurrentLevel = 50;
                    break;

                case "5-11":
                    Properties.CurrentLevel = 51;
                    break;


                case "6-1":
                    Properties.CurrentLevel = 52;
                    break;

                case "6-2":
                    Properties.CurrentLevel = 53;
                    break;

                case "6-3":
                    Properties.CurrentLevel = 54;
                    break;

                case "6-4":
                    Properties.CurrentLevel = 55;
                    break;

                case "6-5":
                    Properties.CurrentLevel = 56;
                    break;


                case "6-6":
                    Properties.CurrentLevel = 57;
                    break;

                case "6-7":
                    Properties.CurrentLevel = 58;
                    break;

                case "6-8":
                    Properties.CurrentLevel = 59;
                    break;

                case "6-9":
                    Properties.CurrentLevel = 60;
                    break;


                case "7-1":
                    Properties.CurrentLevel = 61;
                    break;

                case "7-2":
                    Properties.CurrentLevel = 62;
                    break;

                case "7-3":
                    Properties.CurrentLevel = 63;
                    break;

                case "7-4":
                    Properties.CurrentLevel = 64;
                    break;

                case "7-5":
                    Properties.CurrentLevel = 65;
                    break;

                default:
                    break;
            }

            // Music bands: 1 to 25 is easy, 26 to 60 difficult, and 61 and above expert. A value
            // of 0 or below matches no band and starts no new music.
            if (Properties.CurrentLevel >= 1 && Properties.CurrentLevel <= 25)
            {
                Instance.se.EasyMusic();
            }

            else if (Properties.CurrentLevel >= 26 && Properties.CurrentLevel <= 60)
            {
                Instance.se.DifficultMusic();
            }

            else if (Properties.CurrentLevel >= 61)
            {
                Instance.se.ExpertMusic();
            }

            // State and MoveIn are reset before the scene load and grid build, in the same order
            // LoadEndlessLevel uses.
            Properties.State = Properties.GameState.LevelStart;
            Grid.MoveIn = 0;

            SceneLoader.Load("data\\levels\\level.txscene");

            // Backdrop bands follow the worlds in the mapping above: 1–5 is world 1, 6–14 world 2,
            // 15–25 world 3, 26–40 world 4, 41–51 world 5, 52–60 world 6 and 61 up world 7. These
            // name lookups come after the level scene has been loaded.
            if (Properties.CurrentLevel >= 1 && Properties.CurrentLevel <= 5)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Background").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackgroundMaterial1") as RenderMaterial;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Backdrop").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackMaterial1") as RenderMaterial;
            }

            else if (Properties.CurrentLevel >= 6 && Properties.CurrentLevel <= 14)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Background").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackgroundMaterial2") as RenderMaterial;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Backdrop").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackMaterial2") as RenderMaterial;
            }

            else if (Properties.CurrentLevel >= 15 && Properties.CurrentLevel <= 25)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Background").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackgroundMaterial3") as RenderMaterial;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Backdrop").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackMaterial3") as RenderMaterial;
            }

            else if (Properties.CurrentLevel >= 26 && Properties.CurrentLevel <= 40)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Background").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackgroundMaterial4") as RenderMaterial;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Backdrop").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackMaterial4") as RenderMaterial;
            }

            else if (Properties.CurrentLevel >= 41 && Properties.CurrentLevel <= 51)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Background").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackgroundMaterial5") as RenderMaterial;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Backdrop").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackMaterial5") as RenderMaterial;
            }

            else if (Properties.CurrentLevel >= 52 && Properties.CurrentLevel <= 60)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Background").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackgroundMaterial6") as RenderMaterial;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Backdrop").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackMaterial6") as RenderMaterial;
            }

            else if (Properties.CurrentLevel >= 61)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Background").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackgroundMaterial7") as RenderMaterial;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Backdrop").Material = TorqueObjectDatabase.Instance.FindObject<SimpleMaterial>("BackMaterial7") as RenderMaterial;
            }


            // On the first level load, game is still null, so reading IsRegistered throws and the
            // empty catch swallows it. On later loads, the previous control is marked for deletion
            // if it is still registered.
            try
            {
                if (game.IsRegistered == true)
                {
                    game.MarkForDelete = true;
                }
            }

            catch
            { }


            game = null;
            game = new GUIGame();
            GUICanvas.Instance.SetContentControl(game);

            // The grid is built from the level name itself, not the number, after the new GUI
            // control is in place.
            Grid.CreateGrid(levelToLoad);
            Grid.InitialUseBubbles();
        }

        /// <summary>
        /// Starts an endless game. Unlike LoadLevel, it plays one endless track, builds a randomly
        /// chosen grid and turns wall bumpers on from WallType, and in time-attack mode it also
        /// shows extra sprites and resets the time fields.
        /// </summary>
        public void LoadEndlessLevel(int WallType)
        {
            Grid.ResetGrid();

            //Unload Prerequisites
            SceneLoader.Unload("data\\levels\\endlessOptions.txscene");

            Properties.State = Properties.GameState.LevelStart;
            Grid.MoveIn = 0;

            Instance.se.Endless();

            SceneLoader.Load("data\\levels\\level.txscene");

            try
            {
                if (game.IsRegistered == true)
                {
                    game.MarkForDelete = true;
                }
            }

            catch
            { }


            game = null;

            game = new GUIGame();
            GUICanvas.Instance.SetContentControl(game);




            // Next(0, 9) excludes its upper bound, so the grid name is one of End0 to End8; the
            // parameterless Random is seeded from the clock on each call.
            Random random = new Random();
            int RandomLevel = random.Next(0, 9);

            Grid.CreateGrid("End" + RandomLevel.ToString());
            Grid.InitialUseBubbles();

            // WallType 2 enables the left-right bumpers, 3 the top-bottom ones and 4 both; any
            // other value, such as 1, leaves them as the scene set them. Only the first sprite of
            // each pair is made visible, while the second only gets collisions enabled.
            if (WallType == 2 || WallType == 4)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperLeftRight").Visible = true;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperLeftRight").CollisionsEnabled = true;

                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperLeftRight2").CollisionsEnabled = true;
            }

            if (WallType == 3 || WallType == 4)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperTopBottom").Visible = true;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperTopBottom").CollisionsEnabled = true;

                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BumperTopBottom2").CollisionsEnabled = true;
            }

            // Only time-attack mode shows the extra sprites and sets the three time fields; other
            // game types leave those fields at their previous values.
            if (Properties.Type == Properties.GameType.TimeAttack)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("a").Visible = true;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("b").Visible = true;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("c").Visible = true;

                Properties.time1 = 0;
                Properties.time2 = 6;
                Properties.time3 = 0;
            }
        }

        /// <summary>
        /// Asks the player to choose a storage device. Any exception from the prompt gives false
        /// instead of reaching the caller, and true means only that the prompt call returned.
        /// </summary>
        public bool InitializeSaveDevice()
        {
            try
            {
                Instance.sharedSaveDevice.PromptForDevice();
                return true;
            }

            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Start-up order: the base first, then the managers, the gamer services component that the
        /// Guide trial checks depend on, and the save device, before finishbeginrun.
        /// </summary>
        protected override void BeginRun()
        {
            base.BeginRun();

            FBEngine.controllerManager = new ControllerManager();
            FBEngine.playerManager = new PlayerManager();

            GamerServicesComponent gsc = new GamerServicesComponent(Instance);
            this.Components.Add(gsc);

            sharedSaveDevice = new EasyStorage.SharedSaveDevice();

            // Add this to the list of components just so that we can see
            // when it is disposed later (when the game exits).
            Components.Add(sharedSaveDevice);

            // From here on saveDevice is not null, so the null checks in the save methods only
            // fail if they are called before BeginRun.
            saveDevice = sharedSaveDevice;

            // Cancelling the device selector and disconnecting the device both get the Force
            // response, so the two events are handled alike.
            sharedSaveDevice.DeviceSelectorCanceled += delegate(object s,
                EasyStorage.SaveDeviceEventArgs e)
            { e.Response = EasyStorage.SaveDeviceEventResponse.Force; };

            sharedSaveDevice.DeviceDisconnected += delegate(object s,
                EasyStorage.SaveDeviceEventArgs e)
            { e.Response = EasyStorage.SaveDeviceEventResponse.Force; };

            finishbeginrun();
        }

        /// <summary>
        /// Finishes start-up once the save device exists. Game data starts as a fresh object and
        /// holds its defaults until a load replaces it.
        /// </summary>
        private void finishbeginrun()
        {
            dataGame = new Data.GameData();

            se = new SoundEngine();
            se.engine.Update();

            ProcessList.Instance.UseInterpolation = false;

            // A fixed step of 16 ms gives about 62.5 updates per second (1000 / 16), with
            // interpolation turned off just above.
            TorqueEngineComponent.Instance.Game.IsFixedTimeStep = true;
            TorqueEngineComponent.Instance.Game.TargetElapsedTime = new TimeSpan(0, 0, 0, 0, 16);

            // The grid is cleared before the first scene, the same way both level loaders begin.
            Grid.ResetGrid();

            // The splash screen is the first scene; leaving it through LoadNewScene with
            // SplashScreen unloads this file.
            SceneLoader.Load("data\\levels\\splashScreen.txscene");
            SplashScreen splashScreen = new SplashScreen();
            GUICanvas.Instance.SetContentControl(splashScreen);
        }

        /// <summary>
        /// Passed as a callback to the save device, which supplies the stream to write to.
        /// </summary>
        private void Serialize(Stream stream)
        {
            serializer.Serialize(stream, dataGame);
        }

        private void Deserialize(Stream stream)
        {
            // The as cast yields null when the stream holds some other type, and that null then
            // replaces dataGame.
            dataGame = serializer.Deserialize(stream) as Data.GameData;
        }

        /// <summary>
        /// In trial mode nothing is written and true is still returned. Otherwise, true means the
        /// save call was made on a ready device, and false means there was no device or it was not
        /// ready.
        /// </summary>
        public bool SaveGame()
        {
            if (Guide.IsTrialMode == true)
            {
                return true;
            }


            else if (Guide.IsTrialMode == false)
            {
                // Without braces, each else pairs with the nearest if: the inner one handles a
                // device that is not ready, and the outer one a null device.
                if (saveDevice != null)

                    if (saveDevice.IsReady)
                    {
                        // LoadGame and DataExists use the same container and file names, so a
                        // change here must be matched there.
                        saveDevice.Save("BubbleBuster360", "BB360Data.xml", Serialize);
                        return true;
                    }

                    else
                    {
                        return false;
                    }

                else
                {
                    return false;
                }
            }

            else
                return true;
        }

        /// <summary>
        /// Mirrors SaveGame: trial mode reports success without reading anything, so dataGame keeps
        /// what it held.
        /// </summary>
        public bool LoadGame()
        {

            if (Guide.IsTrialMode == true)
            {
                return true;
            }

            else if (Guide.IsTrialMode == false)
            {
                if (saveDevice != null)

                    if (saveDevice.IsReady)
                    {
                        // Deserialize replaces dataGame with the contents of the file.
                        saveDevice.Load("BubbleBuster360", "BB360Data.xml", Deserialize);
                        return true;
                    }

                    else
                    {
                        return false;
                    }

                else
                {
                    return false;
                }
            }

            else
                return true;
        }

        /// <summary>
        /// This check also loads the data: when the file exists it is read into dataGame before
        /// true is returned. In trial mode, or when there is no device, no ready device or no
        /// file, it returns false.
        /// </summary>
        public bool DataExists()
        {
            if (Guide.IsTrialMode == false)
            {
                // The else below pairs with the IsReady check, so a null device skips it and falls
                // through to the final return.
                if (saveDevice != null)

                    if (saveDevice.IsReady)
                    {
                        //Exists, load and intialize score & settings
                        if (saveDevice.FileExists("BubbleBuster360", "BB360Data.xml"))
                        {
                            saveDevice.Load("BubbleBuster360", "BB360Data.xml", Deserialize);
                            return true;
                        }
                    }

                    else
                    {
                        // A device that is not ready has nothing to check yet.
                        return false;
                    }

            }

            return false;
        }
    }
}
