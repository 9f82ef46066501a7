/*
 * Runs the in-level screen of a bubble-shooting game: it binds controller buttons, reacts to them
 * according to Properties.State, and registers a per-tick update that stages the level start,
 * fires automatically when the shot gauge fills, counts down the Time Attack clock, draws the
 * pause menu and help pages, and writes the score digits. Bubbles are passed along by renaming
 * scene objects: Shoot turns "ShootBubble" into the moving "ShotBubble", moves "NextBubble" into
 * the cannon slot and clones a fresh "NextBubble", while the pause code and ProcessTick find the
 * flying bubble by the "ShotBubble" name. State is shared through the static Properties class and
 * Game.Instance.dataGame, which hold the level, score, clock digits, volumes, screen and symbol
 * settings. Leaving goes through GoToNextLevel, the GameOver branch of A, or MainMenu, each of
 * which loads another scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;

namespace StarterGame2D
{
    /// <summary>
    /// Acts as the canvas content and as a tick object at once: the GUISceneview and IGUIScreen
    /// bases make it the screen, and ITickObject lets ProcessTick run on every engine tick once the
    /// constructor has registered it. The field initializers below look up scene objects by name
    /// when an instance is created, so the level scene must already be loaded by then.
    /// </summary>
    public class GUIGame : GUISceneview, IGUIScreen, ITickObject
    {
        float StickDeadZone = 0.35f;
        float TriggerDeadZone = 0.35f;
        bool AllowButtonRotate;
        /// <summary>
        /// Tick counter and its limit for the two-step start sequence in ProcessTick. RGTime starts
        /// at 80 and drops to 30 after the first step, so the first image stays for 81 ticks (80
        /// increments, then the switch) and the second stays for 31 ticks.
        /// </summary>
        int RGCount;
        int RGTime = 80;
        /// <summary>
        /// TimeToShootStart records that the shot gauge has been started for the current turn, and
        /// it is cleared whenever a "ShotBubble" exists. TTSFrame holds the gauge frame captured on
        /// every tick spent in Pause, LevelStart, LevelEnd or GameOver, so that ProcessTick can
        /// resume the gauge at that frame.
        /// </summary>
        bool TimeToShootStart;
        uint TTSFrame;

        /// <summary>
        /// Sprite shown during LevelStart; ProcessTick steps its MaterialRegionIndex from 0 to 1
        /// and then deletes it when play begins.
        /// </summary>
        T2DStaticSprite ReadyGo = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("ReadyGo");
        /// <summary>
        /// Gauge whose animation frame measures the time left before an automatic shot; ProcessTick
        /// fires when it reaches frame 29.
        /// </summary>
        T2DAnimatedSprite TimeToShootGauge = TorqueObjectDatabase.Instance.FindObject<T2DAnimatedSprite>("TimeGauge");

        /// <summary>
        /// ProcessTick sets this false while a "ShotBubble" exists and true otherwise.
        /// </summary>
        private bool AllowShoot = true;

        /// <summary>
        /// Cannon slot that the waiting bubble moves to when a shot leaves; NextBubbleLocation is
        /// where the newly cloned preview bubble is placed.
        /// </summary>
        readonly Vector2 BubbleToShootLocation = new Vector2(0, 0);
        readonly Vector2 NextBubbleLocation = new Vector2(820, -120);

        /// <summary>
        /// Cached GameControl of the Cannon, used by ProcessTick to stop cannon movement before an
        /// automatic shot. B, LevelSelect and Shoot look the same component up again by name.
        /// </summary>
        GameControl control = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Components.FindComponent<GameControl>();

        /// <summary>
        /// Velocity of the flying bubble, saved at the moment the game pauses, so that unpausing
        /// can restore it after the bubble was frozen at zero.
        /// </summary>
        Vector2 BubbleVelocity = new Vector2(0, 0);

        /// <summary>
        /// Help page, from 1 to 4, shown while menuHelp is true. MenuLeft stops at 1, MenuRight
        /// stops at 4, and Start resets it to 1 on each pause.
        /// </summary>
        int menuHelpPage = 1;
        bool menuHelp = false;
        /// <summary>
        /// Visibility level given to the unselected screen-size preview in the pause menu; the
        /// selected one gets 1.0.
        /// </summary>
        float screenVisibility = 0.35f;

        /// <summary>
        /// Pause menu rows from top to bottom. ProcessTick places SelectCursor at y -200, -50, 100
        /// and 250 for them, 150 units apart. MenuUp and MenuDown move only between neighbouring
        /// rows, with no wrapping.
        /// </summary>
        enum MenuSelection
        {
            Sound = 0,
            Music,
            Screen,
            Symbol,
        }
        MenuSelection select = MenuSelection.Sound;

        /// <summary>
        /// Local copy of dataGame.GoodScreen. True selects camera extent 2112x1188 and false
        /// selects 2496x1404; both keep a 16:9 ratio (2112/1188 = 2496/1404 = 1.777...). MenuLeft
        /// and MenuRight write every change back to dataGame.
        /// </summary>
        bool GoodScreen;

        /// <summary>
        /// The three digits of the Time Attack clock, most significant first. On each Time Attack
        /// tick, ProcessTick copies Properties.time1, time2 and time3 into their
        /// MaterialRegionIndex.
        /// </summary>
        public T2DStaticSprite Time1 = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("c");
        public T2DStaticSprite Time2 = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("b");
        public T2DStaticSprite Time3 = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("a");

        /// <summary>
        /// Amount added to the last clock digit for each shot in Time Attack; Shoot carries any
        /// overflow into the higher digits.
        /// </summary>
        int TimeAttackAdd = 3;

        /// <summary>
        /// Prepares the screen for a freshly loaded level: the level number display, the camera
        /// extent from saved settings, the volume bars, the button bindings and the clock start
        /// value. Tick registration comes last, so ProcessTick only starts once everything else is
        /// in place.
        /// </summary>
        public GUIGame()
        {
            GUIStyle style = new GUIStyle();
            Name = "Game";
            Style = style;
            Folder = GUICanvas.Instance;

            // The level display uses region CurrentLevel - 1, so level 1 shows region 0. Modes
            // other than Puzzle switch to a separate material and always show its region 0.
            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LevelDisplay").MaterialRegionIndex = Properties.CurrentLevel - 1;
            if (Properties.Type != Properties.GameType.Puzzle)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LevelDisplay").Material = TorqueObjectDatabase.Instance.FindObject("endlessLevelDisplayMaterial") as GarageGames.Torque.Materials.SimpleMaterial;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LevelDisplay").MaterialRegionIndex = 0;
            }

            // GoodScreen is read from dataGame only here; after that the menu handlers update the
            // field and dataGame together.
            GoodScreen = Game.Instance.dataGame.GoodScreen;
            if (GoodScreen)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DSceneCamera>("GameCamera").Extent = new Vector2(2112f, 1188f);
            }
            else
            {
                TorqueObjectDatabase.Instance.FindObject<T2DSceneCamera>("GameCamera").Extent = new Vector2(2496f, 1404f);
            }

            // Volume bars show the stored volume as a region index; MenuLeft and MenuRight keep
            // these values within 0..4.
            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SoundVolume").MaterialRegionIndex = Game.Instance.dataGame.SoundVolume;
            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("MusicVolume").MaterialRegionIndex = Game.Instance.dataGame.MusicVolume;

            SetupInput();

            // The Time Attack clock starts at digits 0, 6, 0, read as 060 by the countdown in
            // ProcessTick, which removes one unit every 61 ticks.
            Properties.time1 = 0;
            Properties.time2 = 6;
            Properties.time3 = 0;

            // Stops every particle effect in the database, so no dust trail keeps playing when the
            // level starts; Shoot restarts only the effects it mounts on a new shot.
            foreach (T2DParticleEffect pe in TorqueObjectDatabase.Instance.FindObjects<T2DParticleEffect>())
            {
                pe.StopEffect(false);
            }

            // LevelComplete is left hidden here; Fanfare is what sets it visible once the level is
            // finished.
            TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("LevelComplete").Visible = true;
            TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("LevelComplete").Visible = false;

            // From here on the engine calls ProcessTick on each tick.
            ProcessList.Instance.AddTickCallback(this);
        }

        /// <summary>
        /// Binds the player's buttons to the handlers below through the second callback slot. Each
        /// handler checks Properties.State itself, so the bindings stay the same in every game
        /// state.
        /// </summary>
        private void SetupInput()
        {
            // These four codes are bound with no callback in either slot, so pressing them calls
            // nothing in this class.
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 1, null, null);
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 2, null, null);
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 4, null, null);
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 8, null, null);
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 65536, null, MenuUp); //DPad Up
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 131072, null, MenuDown); //DPad Down
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 262144, null, MenuLeft); //DPad Left
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 524288, null, MenuRight); //DPad Right
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 1024, null, A); //A
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 8192, null, LevelSelect); //Y
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 16, null, Start); //Start
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 32, null, MainMenu); //Back
            InputMap.BindCommand(ValreFen.FBEngine.playerManager.OnlyPlayer, 2048, null, B); //B
        }

        /// <summary>
        /// Runs from the real-time schedule that A sets up during LevelEnd. It first tries an
        /// autosave, then advances Properties.CurrentLevel. It either loads the next level by its
        /// world-stage name or, after level 65, ends the run through the high-score check.
        /// </summary>
        private void GoToNextLevel(object sender, ScheduledEventArguments sch)
        {
            // SaveGame's return value decides autoSaved. When the save returns false, autoSaved
            // keeps its old value and the AutoSave sprite stays as A left it.
            if (Properties.AutoSave)
            {
                if (Game.Instance.SaveGame())
                {
                  autoSaved = true;  
                }
            }

            if ((Properties.AutoSave) && (autoSaved))
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("AutoSave").Visible = false;
            }

            // Maps the incremented level number to its scene name. The worlds hold 5, 9, 11, 15,
            // 11, 9 and 5 levels, 65 in total. Example: finishing level 14 makes CurrentLevel 15,
            // which is "3-1". A number outside 2..65 keeps the default "1-1".
            string levelname = "1-1";
            Properties.CurrentLevel++;
            switch (Properties.CurrentLevel)
            {
                case 2:
                    levelname = "1-2";
                    break;
                case 3:
                    levelname = "1-3";
                    break;
                case 4:
                    levelname = "1-4";
                    break;
                case 5:
                    levelname = "1-5";
                    break;
                case 6:
                    levelname = "2-1";
                    break;
                case 7:
                    levelname = "2-2";
                    break;
                case 8:
                    levelname = "2-3";
                    break;
                case 9:
                    levelname = "2-4";
                    break;
                case 10:
                    levelname = "2-5";
                    break;
                case 11:
                    levelname = "2-6";
                    break;
                case 12:
                    levelname = "2-7";
                    break;
                case 13:
                    levelname = "2-8";
                    break;
                case 14:
                    levelname = "2-9";
                    break;
                case 15:
                    levelname = "3-1";
                    break;
                case 16:
                    levelname = "3-2";
                    break;
                case 17:
                    levelname = "3-3";
                    break;
                case 18:
                    levelname = "3-4";
                    break;
                case 19:
                    levelname = "3-5";
                    break;
                case 20:
                    levelname = "3-6";
                    break;
                case 21:
                    levelname = "3-7";
                    break;
                case 22:
                    levelname = "3-8";
                    break;
                case 23:
                    levelname = "3-9";
                    break;
                case 24:
                    levelname = "3-10";
                    break;
                case 25:
                    levelname = "3-11";
                    break;
                case 26:
                    levelname = "4-1";
                    break;
                case 27:
                    levelname = "4-2";
                    break;
                case 28:
                    levelname = "4-3";
                    break;
                case 29:
                    levelname = "4-4";
                    break;
                case 30:
                    levelname = "4-5";
                    break;
                case 31:
                    levelname = "4-6";
                    break;
                case 32:
                    levelname = "4-7";
                    break;
                case 33:
                    levelname = "4-8";
                    break;
                case 34:
                    levelname = "4-9";
                    break;
                case 35:
                    levelname = "4-10";
                    break;
                case 36:
                    levelname = "4-11";
                    break;
                case 37:
                    levelname = "4-12";
                    break;
                case 38:
                    levelname = "4-13";
                    break;
                case 39:
                    levelname = "4-14";
                    break;
                case 40:
                    levelname = "4-15";
                    break;
                case 41:
                    levelname = "5-1";
                    break;
                case 42:
                    levelname = "5-2";
                    break;
                case 43:
                    levelname = "5-3";
                    break;
                case 44:
                    levelname = "5-4";
                    break;
                case 45:
                    levelname = "5-5";
                    break;
                case 46:
                    levelname = "5-6";
                    break;
                case 47:
                    levelname = "5-7";
                    break;
                case 48:
                    levelname = "5-8";
                    break;
                case 49:
                    levelname = "5-9";
                    break;
                case 50:
                    levelname = "5-10";
                    break;
                case 51:
                    levelname = "5-11";
                    break;
                case 52:
                    levelname = "6-1";
                    break;
                case 53:
                    levelname = "6-2";
                    break;
                case 54:
                    levelname = "6-3";
                    break;
                case 55:
                    levelname = "6-4";
                    break;
                case 56:
                    levelname = "6-5";
                    break;
                case 57:
                    levelname = "6-6";
                    break;
                case 58:
                    levelname = "6-7";
                    break;
                case 59:
                    levelname = "6-8";
                    break;
                case 60:
                    levelname = "6-9";
                    break;
                case 61:
                    levelname = "7-1";
                    break;
                case 62:
                    levelname = "7-2";
                    break;
                case 63:
                    levelname = "7-3";
                    break;
                case 64:
                    levelname = "7-4";
                    break;
                case 65:
                    levelname = "7-5";
                    break;
            }

            // Only numbers up to 65 load a level; anything higher means the last level was just
            // cleared.
            if (Properties.CurrentLevel <= 65)
            {
                Game.Instance.LoadLevel(false, levelname);
            }
            else
            {
                bool highScore = false;
                int highScoreIndex = 0;

                // Walks the ten stored scores from index 9 down and keeps the first index whose
                // stored score the current score exceeds. Setting i to 10 while highScore is true
                // makes every later pass skip the check. Example: Score 500 with entry 9 = 300
                // gives index 9 without looking further. Game types other than Puzzle and
                // TimeAttack never match, so they go straight to the main scene.
                for (int i = 9; i >= 0; i--)
                {
                    if (!highScore)
                    {
                        switch (Properties.Type)
                        {
                            case Properties.GameType.Puzzle:
                                if (Properties.Score > Game.Instance.dataGame.HighScore[i])
                                {
                                    highScore = true;
                                    highScoreIndex = i;
                                    i = 10;
                                }
                                break;
                            case Properties.GameType.TimeAttack:
                                if (Properties.Score > Game.Instance.dataGame.TimeAttackHighScore[i])
                                {
                                    highScore = true;
                                    highScoreIndex = i;
                                    i = 10;
                                }
                                break;
                        }
                    }
                }

                if (highScore)
                {
                    // Swaps the level scene for the high-score entry scene, then makes a
                    // GUIHighScoreEnter for the found slot the canvas content.
                    Game.Instance.SceneLoader.Unload("data\\levels\\level.txscene");

                    Game.Instance.SceneLoader.Load("data\\levels\\highScoreEnter.txscene");

                    GUIHighScoreEnter GUIHSE = new GUIHighScoreEnter(highScoreIndex);
                    GUICanvas.Instance.SetContentControl(GUIHSE);
                }
                else
                {
                    Game.Instance.LoadNewScene("Level", "Main");
                }

                // The screen is marked for deletion only when the run ends here; loading the next
                // level above leaves MarkForDelete untouched.
                MarkForDelete = true;
            }
        }

        /// <summary>
        /// A button. Its meaning depends on Properties.State: it shoots in Gameplay, does nothing
        /// in Pause or LevelStart, moves on after a finished level, and leaves after game over.
        /// </summary>
        private void A() //Button.ButtonA
        {
            switch (Properties.State)
            {
                case Properties.GameState.Gameplay:
                    Shoot();
                    break;
                case Properties.GameState.Pause:
                    return;
                case Properties.GameState.LevelStart:
                    return;
                case Properties.GameState.LevelEnd:
                    // Shows the AutoSave sprite until a save has succeeded; GoToNextLevel hides it
                    // again after a successful save. The move to the next level is delayed by 20
                    // on the engine's real-time schedule.
                    if (Properties.AutoSave)
                    {
                        if (!autoSaved)
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("AutoSave").Visible = true;
                        }
                    }
                    Game.Instance.Engine.RealTimeSchedule.Schedule(20, GoToNextLevel);
                    break;
                case Properties.GameState.GameOver:
                    // Same high-score search as at the end of GoToNextLevel: the first index from
                    // 9 downwards whose stored score is beaten, checked for Puzzle and TimeAttack
                    // only.
                    bool highScore = false;
                    int highScoreIndex = 0;

                    for (int i = 9; i >= 0; i--)
                    {
                        if (!highScore)
                        {
                            switch (Properties.Type)
                            {
                                case Properties.GameType.Puzzle:
                                    if (Properties.Score > Game.Instance.dataGame.HighScore[i])
                                    {
                                        highScore = true;
                                        highScoreIndex = i;
                                        i = 10;
                                    }
                                    break;
                                case Properties.GameType.TimeAttack:
                                    if (Properties.Score > Game.Instance.dataGame.TimeAttackHighScore[i])
                                    {
                                        highScore = true;
                                        highScoreIndex = i;
                                        i = 10;
                                    }
                                    break;
                            }
                        }
                    }

                    if (highScore)
                    {
                        Game.Instance.SceneLoader.Unload("data\\levels\\level.txscene");

                        Game.Instance.SceneLoader.Load("data\\levels\\highScoreEnter.txscene");

                        GUIHighScoreEnter GUIHSE = new GUIHighScoreEnter(highScoreIndex);
                        GUICanvas.Instance.SetContentControl(GUIHSE);
                    }
                    else
                    {
                        Game.Instance.LoadNewScene("Level", "Main");
                    }

                    MarkForDelete = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// B button. During Gameplay it is forwarded to the cannon's GameControl. In Pause it
        /// closes the help pages and returns to the settings menu, which ProcessTick draws on the
        /// next tick.
        /// </summary>
        private void B() //Button.ButtonB
        {
            switch (Properties.State)
            {
                case Properties.GameState.Gameplay:
                    TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Components.FindComponent<GameControl>().B();
                    break;
                case Properties.GameState.Pause:
                    if (menuHelp)
                    {
                        menuHelp = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Start toggles pause. Pausing resets the cursor to Sound and the help page to 1, then
        /// saves the flying bubble's velocity and freezes the bubble. Resuming restores that
        /// velocity. While help pages are shown Start does nothing, so B has to close help first.
        /// </summary>
        private void Start() //Button.Start
        {
            switch (Properties.State)
            {
                case Properties.GameState.Gameplay:
                    Properties.State = Properties.GameState.Pause;
                    select = MenuSelection.Sound;
                    menuHelpPage = 1;
                    if (TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble") != null)
                    {
                        BubbleVelocity = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble").Physics.Velocity;
                        TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble").Physics.Velocity = new Vector2(0, 0);
                    }
                    break;
                case Properties.GameState.Pause:
                    if (!menuHelp)
                    {
                        Properties.State = Properties.GameState.Gameplay;
                        if (TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble") != null)
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble").Physics.Velocity = BubbleVelocity;
                        }
                    }
                    break;
                default:
                    return;
            }            
        }

        /// <summary>
        /// Back leaves for the main scene, but only from the pause menu with help closed. Setting
        /// the state to Menu first makes ProcessTick skip all of its work while the scene changes.
        /// </summary>
        private void MainMenu() //Button.Back
        {
            if (Properties.State == Properties.GameState.Pause)
            {
                if (!menuHelp)
                {
                    Properties.State = Properties.GameState.Menu;

                    Game.Instance.LoadNewScene("Level", "Main");
                    MarkForDelete = true;
                }
            }
        }

        /// <summary>
        /// Y button. During Gameplay it is forwarded to GameControl.Y. In Pause it opens the help
        /// pages at whatever menuHelpPage holds, which Start set to 1 when pausing.
        /// </summary>
        private void LevelSelect() //Button.ButtonY
        {
            switch (Properties.State)
            {
                case Properties.GameState.Gameplay:
                    TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Components.FindComponent<GameControl>().Y();
                    break;
                case Properties.GameState.Pause:
                    menuHelp = true;
                    break;
            }
        }

        /// <summary>
        /// Fires the bubble waiting at the cannon and advances the queue by renaming: "ShootBubble"
        /// becomes the moving "ShotBubble", "NextBubble" moves into the cannon slot as the new
        /// "ShootBubble", and a clone becomes the new "NextBubble". Nothing happens when
        /// Grid.AllowFire() is false, and that also applies to the automatic shot from ProcessTick.
        /// </summary>
        private void Shoot()
        {
            if (Grid.AllowFire())
            {
                Game.Instance.se.Shoot();

                // Adds TimeAttackAdd to the last clock digit, with carry. Example: digits 0,6,8
                // plus 3 gives 11, so time3 becomes 8 - 10 + 3 = 1 and time2 rises to 7, giving
                // 071. When time2 is already 9 it wraps to 0 and time1 rises. When time1 is also
                // 9, the clock is set to 999.
                if (Properties.Type == Properties.GameType.TimeAttack)
                {
                    if (Properties.time3 + TimeAttackAdd < 10)
                    {
                        Properties.time3 += TimeAttackAdd;
                    }
                    else
                    {
                        Properties.time3 = (Properties.time3 - 10) + TimeAttackAdd;

                        if (Properties.time2 <= 8)
                        {
                            Properties.time2++;
                        }
                        else
                        {
                            if (Properties.time1 <= 8)
                            {
                                Properties.time1++;
                                Properties.time2 = 0;
                            }
                            else
                            {
                                Properties.time1 = 9;
                                Properties.time2 = 9;
                                Properties.time3 = 9;
                            }
                        }
                    }
                }

                // The direction comes from the cannon sprite's rotation. The bubble leaves at 500
                // units along that direction, and only now gets collisions enabled.
                Vector2 vel = GarageGames.Torque.T2D.T2DVectorUtil.VectorFromAngle(TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Cannon").Rotation);

                T2DSceneObject shotBubble = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShootBubble");
                shotBubble.Name = "ShotBubble";
                shotBubble.Physics.Velocity = vel * 500;
                shotBubble.CollisionsEnabled = true;

                string color = "Red";
                // Chooses the dust effect named after the shot's color; colors without a case fall
                // back to White.
                switch (shotBubble.Components.FindComponent<Bubble>().Color)
                {
                    case (Properties.BubbleColor.Red):
                        color = "Red";
                        break;
                    case (Properties.BubbleColor.Blue):
                        color = "Blue";
                        break;
                    case (Properties.BubbleColor.Green):
                        color = "Green";
                        break;
                    case (Properties.BubbleColor.Yellow):
                        color = "Yellow";
                        break;
                    case (Properties.BubbleColor.Purple):
                        color = "Purple";
                        break;
                    case (Properties.BubbleColor.Orange):
                        color = "Orange";
                        break;
                    case (Properties.BubbleColor.Teal):
                        color = "Teal";
                        break;
                    case (Properties.BubbleColor.Fuschia):
                        color = "Fuschia";
                        break;
                    case (Properties.BubbleColor.Black):
                        color = "Black";
                        break;
                    case (Properties.BubbleColor.White):
                        color = "White";
                        break;
                    case (Properties.BubbleColor.Bomb):
                        color = "Bomb";
                        break;
                    default:
                        color = "White";
                        break;
                }

                // A bomb has no dust of its own, so it gets the Red, Black and White trails
                // together. Each effect is moved to the bubble, mounted on it so it follows, and
                // then played.
                if (color != "Bomb")
                {
                    TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(color + "Dust").Position = shotBubble.Position;
                    TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(color + "Dust").Mount(shotBubble, "", false);
                    TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>(color + "Dust").PlayEffect(false);
                }
                else
                {
                    TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedDust").Position = shotBubble.Position;
                    TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedDust").Mount(shotBubble, "", false);
                    TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("RedDust").PlayEffect(false);

                    TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackDust").Position = shotBubble.Position;
                    TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackDust").Mount(shotBubble, "", false);
                    TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("BlackDust").PlayEffect(false);

                    TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteDust").Position = shotBubble.Position;
                    TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteDust").Mount(shotBubble, "", false);
                    TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("WhiteDust").PlayEffect(false);
                }


                // The Bubble component is told it may collide now that the shot is in flight.
                shotBubble.Components.FindComponent<Bubble>().AllowCollision();

                // The preview bubble moves into the cannon slot and takes the "ShootBubble" name
                // that the next Shoot looks up; it is also given layer 16.
                T2DSceneObject nextBubble = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("NextBubble");
                nextBubble.Position = BubbleToShootLocation;
                nextBubble.Name = "ShootBubble";
                nextBubble.Layer = 16;

                // Collects the distinct color values still on the grid, skipping 0 and anything
                // from 12 up, so the next bubble is drawn from colors already present.
                List<int> existingColors = new List<int>();

                foreach (T2DSceneObject B in Grid.Bubbles)
                {
                    bool alreadyExist = false;
                    int color1 = (int)B.Components.FindComponent<Bubble>().Color;

                    foreach (int i in existingColors)
                    {
                        if (i == color1)
                        {
                            alreadyExist = true;
                        }
                    }

                    if (color1 >= 12)
                    {
                        alreadyExist = true;
                    }

                    if (color1 == 0)
                    {
                        alreadyExist = true;
                    }

                    if (!alreadyExist)
                    {
                        existingColors.Add(color1);
                    }
                }

                // Value 15 is always added as one extra candidate, and the draw is uniform over
                // the list. Example: a grid holding only values 1 and 3 gives [1, 3, 15], each
                // with chance 1/3. An empty list instead offers 0 through 10 plus 15, twelve
                // candidates. A new Random is created on each call.
                Random r = new Random();
                int type = 1;

                if (existingColors.Count >= 1)
                {
                    existingColors.Add(15);
                    type = existingColors[r.Next(0, existingColors.Count)];
                }
                else
                {
                    for (int i = 0; i <= 10; i++)
                    {
                        existingColors.Add(i);
                    }

                    existingColors.Add(15);
                    type = existingColors[r.Next(0, existingColors.Count)];
                }

                // This switch picks the template prefix; values without a case fall back to "Red",
                // so the clone always comes from one of the listed "...Super" templates.
                Properties.BubbleColor color2 = (Properties.BubbleColor)type;

                string name2 = "Red";
                switch (color2)
                {
                    case Properties.BubbleColor.Red:
                        name2 = "Red";
                        break;
                    case Properties.BubbleColor.Blue:
                        name2 = "Blue";
                        break;
                    case Properties.BubbleColor.Green:
                        name2 = "Green";
                        break;
                    case Properties.BubbleColor.Yellow:
                        name2 = "Yellow";
                        break;
                    case Properties.BubbleColor.Purple:
                        name2 = "Purple";
                        break;
                    case Properties.BubbleColor.Orange:
                        name2 = "Orange";
                        break;
                    case Properties.BubbleColor.Teal:
                        name2 = "Teal";
                        break;
                    case Properties.BubbleColor.Fuschia:
                        name2 = "Fuschia";
                        break;
                    case Properties.BubbleColor.Black:
                        name2 = "Black";
                        break;
                    case Properties.BubbleColor.White:
                        name2 = "White";
                        break;
                    case Properties.BubbleColor.Clear:
                        name2 = "Clear";
                        break;
                    case Properties.BubbleColor.Bomb:
                        name2 = "Bomb";
                        break;
                    default:
                        name2 = "Red";
                        break;
                }

                // The clone is registered under the name "NextBubble", which is what the following
                // Shoot looks up. Non-bomb templates are treated as animated sprites and held
                // paused on frame 0 while they wait. Its position is set again afterwards to the
                // same (820, -120).
                T2DSceneObject nextNextBubble = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(name2 + "Super").Clone() as T2DSceneObject;
                nextNextBubble.Position = NextBubbleLocation;
                nextNextBubble.Name = "NextBubble";
                TorqueObjectDatabase.Instance.Register(nextNextBubble);

                if (name2 != "Bomb")
                {
                    T2DAnimatedSprite animated = nextNextBubble as T2DAnimatedSprite;
                    animated.PauseAnimation();
                    animated.SetAnimationFrame(0);
                }

                nextNextBubble.Position = new Vector2(820, -120);
                // Cannon movement is blocked right after firing; this class only ever sets
                // AllowMove to false.
                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Components.FindComponent<GameControl>().AllowMove = false;
            }
        }

        /// <summary>
        /// Moves the pause cursor one row up and plays the error sound at the top row. It is
        /// ignored while help pages are open.
        /// </summary>
        private void MenuUp() //Button.NorthButton
        {
            if ((Properties.State == Properties.GameState.Pause) && (!menuHelp))
            {
                switch (select)
                {
                    case MenuSelection.Sound:
                        ErrorSound();
                        break;
                    case MenuSelection.Music:
                        SelectSound();
                        select = MenuSelection.Sound;
                        break;
                    case MenuSelection.Screen:
                        SelectSound();
                        select = MenuSelection.Music;
                        break;
                    case MenuSelection.Symbol:
                        SelectSound();
                        select = MenuSelection.Screen;
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the pause cursor one row down and plays the error sound at the Symbol row. It is
        /// ignored while help pages are open.
        /// </summary>
        private void MenuDown() //Button.SouthButton
        {
            if ((Properties.State == Properties.GameState.Pause) && (!menuHelp))
            {
                switch (select)
                {
                    case MenuSelection.Sound:
                        SelectSound();
                        select = MenuSelection.Music;
                        break;
                    case MenuSelection.Music:
                        SelectSound();
                        select = MenuSelection.Screen;
                        break;
                    case MenuSelection.Screen:
                        SelectSound();
                        select = MenuSelection.Symbol;
                        break;
                    case MenuSelection.Symbol:
                        ErrorSound();
                        break;
                }
            }
        }

        /// <summary>
        /// In the settings menu it lowers the selected option: volume down toward 0, a switch to
        /// the 2496x1404 camera, or bubble symbols off. On help pages it goes back one page,
        /// stopping at page 1. Any change that cannot happen plays the error sound instead.
        /// </summary>
        private void MenuLeft() //Button.WestButton
        {
            if (Properties.State == Properties.GameState.Pause)
            {
                if (!menuHelp)
                {
                    switch (select)
                    {
                        case MenuSelection.Sound:
                            if (Game.Instance.dataGame.SoundVolume > 0)
                            {
                                // The volume bar is updated from dataGame at once. Sound changes
                                // play the select sound, while music changes call
                                // ChangeMusicVolume instead.
                                Game.Instance.dataGame.SoundVolume--;
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SoundVolume").MaterialRegionIndex = Game.Instance.dataGame.SoundVolume;
                                SelectSound();
                            }
                            else { ErrorSound(); }
                            break;
                        case MenuSelection.Music:
                            if (Game.Instance.dataGame.MusicVolume > 0)
                            {
                                Game.Instance.dataGame.MusicVolume--;
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("MusicVolume").MaterialRegionIndex = Game.Instance.dataGame.MusicVolume;
                                ChangeMusicVolume();
                            }
                            else { ErrorSound(); }
                            break;
                        case MenuSelection.Screen:
                            // The SmallScreen sprite becomes full strength and LargeScreen dims to
                            // screenVisibility, matching what ProcessTick draws for GoodScreen
                            // false.
                            if (GoodScreen)
                            {
                                GoodScreen = false;
                                Game.Instance.dataGame.GoodScreen = GoodScreen;

                                TorqueObjectDatabase.Instance.FindObject<T2DSceneCamera>("GameCamera").Extent = new Vector2(2496f, 1404f);
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SmallScreen").Visible = true;
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SmallScreen").VisibilityLevel = 1.0f;
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LargeScreen").Visible = true;
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LargeScreen").VisibilityLevel = screenVisibility;
                            }
                            else { ErrorSound(); }
                            break;
                        case MenuSelection.Symbol:
                            // Switches every animated sprite whose animation has a symbol name
                            // back to the plain animation, matched by exact name; sprites with
                            // other animations are left alone. The second chain handles the
                            // "...SymbolAnimation1" names, which none of the first chain's
                            // comparisons match.
                            if (Game.Instance.dataGame.Symbol)
                            {
                                foreach (T2DAnimatedSprite sprite in TorqueObjectDatabase.Instance.FindObjects<T2DAnimatedSprite>())
                                {
                                    if (sprite.AnimationData.Name == "redSymbolAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "blueSymbolAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "greenSymbolAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "yellowSymbolAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "purpleSymbolAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "orangeSymbolAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "tealSymbolAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "fuschiaSymbolAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "blackSymbolAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "whiteSymbolAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteAnimation");
                                    }

                                    if (sprite.AnimationData.Name == "redSymbolAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "blueSymbolAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "greenSymbolAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "yellowSymbolAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "purpleSymbolAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "orangeSymbolAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "tealSymbolAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "fuschiaSymbolAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "blackSymbolAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "whiteSymbolAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteAnimation1");
                                    }
                                }

                                // The stored setting flips only after all sprites have been
                                // switched. The guard above turns a second press into an error
                                // sound instead of a second pass.
                                Game.Instance.dataGame.Symbol = false;

                                SelectSound();
                            }
                            else { ErrorSound(); }
                            break;
                    }
                }
                else
                {
                    if (menuHelpPage > 1)
                    {
                        menuHelpPage--;
                        SelectSound();
                    }
                    else { ErrorSound(); }
                }
            }
        }

        /// <summary>
        /// Mirror of MenuLeft. It raises the volume up to 4, switches to the 2112x1188 camera, or
        /// turns symbols on. On help pages it advances while the page is at most 3, so the last
        /// page is 4.
        /// </summary>
        private void MenuRight() //Button.EastButton
        {
            if (Properties.State == Properties.GameState.Pause)
            {
                if (!menuHelp)
                {
                    switch (select)
                    {
                        case MenuSelection.Sound:
                            if (Game.Instance.dataGame.SoundVolume < 4)
                            {
                                Game.Instance.dataGame.SoundVolume++;
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SoundVolume").MaterialRegionIndex = Game.Instance.dataGame.SoundVolume;
                                SelectSound();
                            }
                            else { ErrorSound(); }
                            break;
                        case MenuSelection.Music:
                            if (Game.Instance.dataGame.MusicVolume < 4)
                            {
                                Game.Instance.dataGame.MusicVolume++;
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("MusicVolume").MaterialRegionIndex = Game.Instance.dataGame.MusicVolume;
                                ChangeMusicVolume();
                            }
                            else { ErrorSound(); }
                            break;
                        case MenuSelection.Screen:
                            if (!GoodScreen)
                            {
                                GoodScreen = true;
                                Game.Instance.dataGame.GoodScreen = GoodScreen;

                                TorqueObjectDatabase.Instance.FindObject<T2DSceneCamera>("GameCamera").Extent = new Vector2(2112f, 1188f);
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LargeScreen").Visible = true;
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LargeScreen").VisibilityLevel = 1.0f;
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SmallScreen").Visible = true;
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SmallScreen").VisibilityLevel = screenVisibility;
                            }
                            else { ErrorSound(); }
                            break;
                        case MenuSelection.Symbol:
                            // Plain animations are replaced by their symbol versions, again in two
                            // chains for the plain and "...1" names. ProcessTick shows the current
                            // setting through BubbleSymbol, with region 1 for on and 0 for off.
                            if (!Game.Instance.dataGame.Symbol)
                            {
                                foreach (T2DAnimatedSprite sprite in TorqueObjectDatabase.Instance.FindObjects<T2DAnimatedSprite>())
                                {
                                    if (sprite.AnimationData.Name == "redAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redSymbolAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "blueAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueSymbolAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "greenAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenSymbolAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "yellowAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowSymbolAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "purpleAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleSymbolAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "orangeAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeSymbolAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "tealAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealSymbolAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "fuschiaAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaSymbolAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "blackAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackSymbolAnimation");
                                    }
                                    else if (sprite.AnimationData.Name == "whiteAnimation")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteSymbolAnimation");
                                    }

                                    if (sprite.AnimationData.Name == "redAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("redSymbolAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "blueAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blueSymbolAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "greenAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("greenSymbolAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "yellowAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("yellowSymbolAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "purpleAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("purpleSymbolAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "orangeAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("orangeSymbolAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "tealAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("tealSymbolAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "fuschiaAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("fuschiaSymbolAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "blackAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("blackSymbolAnimation1");
                                    }
                                    else if (sprite.AnimationData.Name == "whiteAnimation1")
                                    {
                                        sprite.AnimationData = TorqueObjectDatabase.Instance.FindObject<T2DAnimationData>("whiteSymbolAnimation1");
                                    }
                                }

                                Game.Instance.dataGame.Symbol = true;

                                SelectSound();
                            }
                            else { ErrorSound(); }
                            break;
                    }
                }
                else
                {
                    if (menuHelpPage <= 3)
                    {
                        menuHelpPage++;
                        SelectSound();
                    }
                    else { ErrorSound(); }
                }
            }
        }

        /// <summary>
        /// Thin wrappers over Game.Instance.se used by the menu handlers.
        /// </summary>
        private void ErrorSound()
        {
            Game.Instance.se.Error();
        }

        private void SelectSound()
        {
            Game.Instance.se.Select();
        }

        /// <summary>
        /// Used after a MusicVolume change in place of the select sound; it calls se.Update once
        /// dataGame.MusicVolume already holds the new value.
        /// </summary>
        private void ChangeMusicVolume()
        {
            Game.Instance.se.Update();
        }

        #region ITickObject Members
        /// <summary>
        /// count holds the ticks since the last Time Attack countdown step. autoSaved records a
        /// successful save in GoToNextLevel. levelEndOnce is never cleared in this class, so the
        /// fanfare is scheduled at most once per instance.
        /// </summary>
        private int count = 0;
        bool autoSaved = false;
        bool levelEndOnce = false;

        /// <summary>
        /// Per-tick state machine driven by Properties.State; Menu skips everything. The blocks run
        /// in order within one tick, so a state change made early (LevelStart to Gameplay, Gameplay
        /// to Pause or GameOver) already affects the later blocks in the same tick. The score
        /// digits are redrawn on every tick in any state but Menu.
        /// </summary>
        public void ProcessTick(Move move, float dt)
        {

            if (Properties.State != Properties.GameState.Menu)
            {
                if (Properties.State == Properties.GameState.LevelStart)
                {
                    // Start sequence: after RGTime ticks the sprite moves from region 0 to region
                    // 1 with the shorter limit of 30. After that second wait the sprite is deleted
                    // and play begins.
                    if (RGCount < RGTime)
                    {
                        RGCount++;
                    }
                    else
                    {
                        RGCount = 0;

                        if (ReadyGo.MaterialRegionIndex == 0)
                        {
                            ReadyGo.MaterialRegionIndex = 1;
                            RGTime = 30;
                        }
                        else
                        {
                            ReadyGo.Visible = false;
                            ReadyGo.MarkForDelete = true;
                            // Switching to Gameplay here lets the Gameplay block below run in this
                            // same tick.
                            Properties.State = Properties.GameState.Gameplay;
                        }
                    }
                }

                if (Properties.State == Properties.GameState.Gameplay)
                {
                    // While the XNA Guide overlay is open the game pauses itself as Start does,
                    // saving the flying bubble's velocity and zeroing it; menuHelpPage is left as
                    // it was.
                    if (Microsoft.Xna.Framework.GamerServices.Guide.IsVisible)
                    {
                        Properties.State = Properties.GameState.Pause;
                        select = MenuSelection.Sound;
                        if (TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble") != null)
                        {
                            BubbleVelocity = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble").Physics.Velocity;
                            TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble").Physics.Velocity = new Vector2(0, 0);
                        }
                    }

                    if (TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble") != null)
                    {
                        AllowShoot = false;
                    }
                    else
                    {
                        AllowShoot = true;
                    }

                    // Update Time Gauge
                    if (TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble") != null)
                    {
                        // While a bubble flies, the gauge is held and TimeToShootStart is cleared,
                        // so the next turn starts the gauge from frame 0 again.
                        TimeToShootGauge.PauseAnimation();
                        TimeToShootStart = false;
                    }
                    else
                    {
                        // With no bubble in flight, the gauge restarts at frame 0 for a new turn
                        // once Grid.AllowTime() allows it. In Endless it is only reset to frame 0
                        // and never played. After a pause the gauge is paused while
                        // TimeToShootStart is still true, so the second branch resumes it at the
                        // saved TTSFrame.
                        if ((Grid.AllowTime()) && (!TimeToShootStart))
                        {
                            TimeToShootGauge.SetAnimationFrame(0);
                            if (Properties.Type != Properties.GameType.Endless)
                            {
                                TimeToShootGauge.PlayAnimation();
                                TimeToShootStart = true;
                            }
                        }
                        else if (((Grid.AllowTime()) && (TimeToShootStart) && (TimeToShootGauge.AnimationPaused)) && (Properties.Type != Properties.GameType.Endless))
                        {
                            TimeToShootGauge.PlayAnimation();
                            TimeToShootGauge.SetAnimationFrame(TTSFrame);
                        }

                        // Frame 29 triggers an automatic shot. The cannon's AllowMove and Moving
                        // are cleared first, then Shoot runs, which does nothing unless
                        // Grid.AllowFire() is true.
                        if (TimeToShootGauge.CurrentFrame == 29)
                        {
                            control.AllowMove = false;
                            control.Moving = false;
                            Shoot();
                        }
                    }

                    // Update Time Attack Gauge
                    if (Properties.Type == Properties.GameType.TimeAttack)
                    {
                        // The clock counts down one unit each time count has reached 60, which is
                        // every 61 ticks: count climbs from 0 to 60 and the tick after that resets
                        // it. Borrowing works digit by digit, so 060 becomes 059 and 100 becomes
                        // 099. When all three digits are 0, the state goes to GameOver.
                        if (count >= 60)
                        {
                            count = 0;
                            if (Properties.time3 >= 1)
                            {
                                Properties.time3--;
                            }
                            else
                            {
                                if (Properties.time2 >= 1)
                                {
                                    Properties.time2--;
                                    Properties.time3 = 9;
                                }
                                else
                                {
                                    if (Properties.time1 >= 1)
                                    {
                                        Properties.time1--;
                                        Properties.time2 = 9;
                                        Properties.time3 = 9;
                                    }
                                    else
                                    {
                                        // GameOver ends the Gameplay block from the next tick on;
                                        // the gauge-freezing block below already applies in this
                                        // same tick.
                                        Properties.State = Properties.GameState.GameOver;
                                    }
                                }
                            }
                        }
                        else { count++; }
                        Time1.MaterialRegionIndex = Properties.time1;
                        Time2.MaterialRegionIndex = Properties.time2;
                        Time3.MaterialRegionIndex = Properties.time3;
                    }
                }

                // Outside Gameplay the gauge is frozen and its frame is stored in TTSFrame on each
                // tick; the resume branch above uses that frame when play continues.
                if ((Properties.State == Properties.GameState.Pause) || (Properties.State == Properties.GameState.LevelStart) || (Properties.State == Properties.GameState.LevelEnd) || (Properties.State == Properties.GameState.GameOver))
                {
                    TimeToShootGauge.PauseAnimation();
                    TTSFrame = (uint)TimeToShootGauge.CurrentFrame;
                }

                // The pause screen is rebuilt on every tick from the current fields. The button
                // handlers only change select, menuHelp, menuHelpPage and the settings, and leave
                // all drawing to this block.
                if (Properties.State == Properties.GameState.Pause)
                {
                    if (!menuHelp)
                    {
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("PauseBackground").Visible = true;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("PauseBackground").Material = TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.Materials.RenderMaterial>("pauseBackgroundMaterial");

                        // The active screen option is drawn at full strength and the other at
                        // screenVisibility.
                        if (GoodScreen)
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LargeScreen").Visible = true;
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LargeScreen").VisibilityLevel = 1.0f;
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SmallScreen").Visible = true;
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SmallScreen").VisibilityLevel = screenVisibility;
                        }
                        else
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SmallScreen").Visible = true;
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SmallScreen").VisibilityLevel = 1.0f;
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LargeScreen").Visible = true;
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LargeScreen").VisibilityLevel = screenVisibility;
                        }

                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SoundVolume").Visible = true;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("MusicVolume").Visible = true;

                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SoundVolumeBack").Visible = true;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("MusicVolumeBack").Visible = true;

                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SelectCursor").Visible = true;

                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BubbleSymbol").Visible = true;

                        switch (select)
                        {
                            case MenuSelection.Sound:
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SelectCursor").Position = new Vector2(-550, -200);
                                break;
                            case MenuSelection.Music:
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SelectCursor").Position = new Vector2(-550, -50);
                                break;
                            case MenuSelection.Screen:
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SelectCursor").Position = new Vector2(-550, 100);
                                break;
                            case MenuSelection.Symbol:
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SelectCursor").Position = new Vector2(-550, 250);
                                break;
                        }

                        if (Game.Instance.dataGame.Symbol)
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BubbleSymbol").MaterialRegionIndex = 1;
                        }
                        else
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BubbleSymbol").MaterialRegionIndex = 0;
                        }
                    }
                    else
                    {
                        // Help pages 1 to 4 replace the pause background material, and all
                        // settings widgets are hidden while help is open.
                        switch (menuHelpPage)
                        {
                            case 1:
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("PauseBackground").Material = TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.Materials.RenderMaterial>("pauseHelp1Material");
                                break;
                            case 2:
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("PauseBackground").Material = TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.Materials.RenderMaterial>("pauseHelp2Material");
                                break;
                            case 3:
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("PauseBackground").Material = TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.Materials.RenderMaterial>("pauseHelp3Material");
                                break;
                            case 4:
                                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("PauseBackground").Material = TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.Materials.RenderMaterial>("pauseHelp4Material");
                                break;
                        }
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SmallScreen").Visible = false;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LargeScreen").Visible = false;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SoundVolume").Visible = false;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("MusicVolume").Visible = false;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SoundVolumeBack").Visible = false;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("MusicVolumeBack").Visible = false;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SelectCursor").Visible = false;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BubbleSymbol").Visible = false;
                    }
                }
                else
                {
                    // In every state other than Pause, all pause widgets are hidden; this is how
                    // resuming clears the menu.
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("PauseBackground").Visible = false;
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SmallScreen").Visible = false;
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LargeScreen").Visible = false;
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SoundVolume").Visible = false;
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("MusicVolume").Visible = false;
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SoundVolumeBack").Visible = false;
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("MusicVolumeBack").Visible = false;
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("SelectCursor").Visible = false;
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("BubbleSymbol").Visible = false;
                }

                // Fanfare follows the start of LevelEnd after a delay of 30 on the real-time
                // schedule, and is scheduled only on the first LevelEnd tick.
                if (Properties.State == Properties.GameState.LevelEnd)
                {
                    if (!levelEndOnce)
                    {
                        levelEndOnce = true;
                        Game.Instance.Engine.RealTimeSchedule.Schedule(30, Fanfare);
                    }
                }

                #region Score

                // The score is shown as seven digit sprites named "6" down to "0", leftmost first,
                // and scores of eight or more digits show 9999999. Example: Score 4521 pads to
                // "0004521", so sprite "6" gets region 0 and sprite "0" gets region 1.
                string sScore = Properties.Score.ToString();
                string sScore2;
                if (sScore.Length >= 8)
                {
                    sScore2 = "9999999";
                }
                else
                {
                    sScore2 = sScore.PadLeft(7, '0');
                }

                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6").MaterialRegionIndex = Convert.ToInt16(sScore2[0].ToString());
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5").MaterialRegionIndex = Convert.ToInt16(sScore2[1].ToString());
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4").MaterialRegionIndex = Convert.ToInt16(sScore2[2].ToString());
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3").MaterialRegionIndex = Convert.ToInt16(sScore2[3].ToString());
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2").MaterialRegionIndex = Convert.ToInt16(sScore2[4].ToString());
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1").MaterialRegionIndex = Convert.ToInt16(sScore2[5].ToString());
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0").MaterialRegionIndex = Convert.ToInt16(sScore2[6].ToString());

                // The GameOver sprite is only ever shown here; pressing A in GameOver then leads
                // to the high-score check.
                if (Properties.State == Properties.GameState.GameOver)
                {
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("GameOver").Visible = true;
                }
                #endregion Score
            }
        }

        /// <summary>
        /// Nothing is interpolated; all of the work happens in ProcessTick.
        /// </summary>
        public void InterpolateTick(float k)
        {

        }

        #endregion

        /// <summary>
        /// Scheduled once by ProcessTick when LevelEnd starts. It shows LevelComplete, plays the
        /// win sound and unlocks the next entry in dataGame.AvailableLevel. The bound of 64 keeps
        /// the index at most 65: clearing level 64 unlocks 65, and clearing 65 unlocks nothing.
        /// </summary>
        public void Fanfare(object sender, ScheduledEventArguments scheduledEvents)
        {
            TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("LevelComplete").Visible = true;
            Game.Instance.se.Win();

            if (Properties.CurrentLevel <= 64)
            {
                Game.Instance.dataGame.AvailableLevel[Properties.CurrentLevel + 1] = true;
            }
        }
    }
}
