/*
 * Runs the start screen: it waits for any controller's key, makes that controller the only player,
 * and loads or creates save data before moving to the main scene. The constructor sets an any-key
 * listener and registers for ticks. ProcessTick polls controllerManager.Key and asks for a storage
 * device. If data exists, it loads it and leaves at once. Otherwise it sets noData, records the
 * pressing player and binds the confirm, back and no-save commands. From there, Create1–4 try to
 * create a save with AutoSave on, NoData1–4 continue without saving, and Back returns to waiting.
 * ProcessTick also blinks the Press prompt and hides the Error sprite after a timeout.
 */
using Microsoft.Xna.Framework;
using GarageGames.Torque.MathUtil;
using ValreFen;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.XNA;

namespace StarterGame2D
{
    public class GUIStart : GUISceneview, ITickObject
    {
        /// <summary>
        /// Command codes are single bits, such as 16 = 2^4 and 8192 = 2^13.
        /// </summary>
        private const int ConfirmCommand = 16;
        private const int CancelCommand = 32;
        private const int BackCommand = 2048;
        private const int NoSaveCommand = 8192;

        /// <summary>
        /// Timings are counted in ticks. Press stays shown for 81 ticks, since count climbs from 0
        /// to 80 and is reset on the tick after, and it stays hidden for 21 ticks. Error stays
        /// shown for 120 ticks.
        /// </summary>
        int countTo = 80;
        int countToO = 20;
        int errorCountTo = 120;

        /// <summary>
        /// True while the pressing player is choosing whether to create save data; it switches
        /// ProcessTick from polling to showing the Data prompt.
        /// </summary>
        bool noData = false;
        /// <summary>
        /// The 1-based number of the pressing controller, or 0 when there is none; OnlyPlayer is
        /// set to this value minus one.
        /// </summary>
        int playerNumber = 0;
        int count = 0;
        int finalFrame = 10;
        int errorCount = 0;

        /// <summary>
        /// At first only the any-key listener is set up; the per-controller commands are bound
        /// later by SetupInput, once ProcessTick finds no save data.
        /// </summary>
        public GUIStart()
        {
            GUIStyle style = new GUIStyle();
            Name = "Game";
            Style = style;
            Folder = GUICanvas.Instance;
            FBEngine.controllerManager.SetAnyKey(InputMap);
            ProcessList.Instance.AddTickCallback(this);
        }


        /// <summary>
        /// Binds each controller index from 0 to 3 to its own Create and NoData handler, and binds
        /// both Back and Cancel to Back. The handlers check playerNumber, so index 0 matches
        /// playerNumber 1 and only the controller that pressed can answer.
        /// </summary>
        private void SetupInput()
        {
            InputMap.BindCommand(0, ConfirmCommand, null, Create1);
            InputMap.BindCommand(1, ConfirmCommand, null, Create2);
            InputMap.BindCommand(2, ConfirmCommand, null, Create3);
            InputMap.BindCommand(3, ConfirmCommand, null, Create4);
            InputMap.BindCommand(0, BackCommand, null, Back);
            InputMap.BindCommand(1, BackCommand, null, Back);
            InputMap.BindCommand(2, BackCommand, null, Back);
            InputMap.BindCommand(3, BackCommand, null, Back);
            InputMap.BindCommand(0, CancelCommand, null, Back);
            InputMap.BindCommand(1, CancelCommand, null, Back);
            InputMap.BindCommand(2, CancelCommand, null, Back);
            InputMap.BindCommand(3, CancelCommand, null, Back);
            InputMap.BindCommand(0, NoSaveCommand, null, NoData1);
            InputMap.BindCommand(1, NoSaveCommand, null, NoData2);
            InputMap.BindCommand(2, NoSaveCommand, null, NoData3);
            InputMap.BindCommand(3, NoSaveCommand, null, NoData4);
        }

        /// <summary>
        /// Player 1 gets save data only if a save device is ready and SaveGame returns true. On
        /// success, input is locked to controller 1, OnlyPlayer becomes 0, Main is loaded and
        /// AutoSave is turned on. Either failure shows the Error sprite and keeps the prompt open,
        /// so the player can try again.
        /// </summary>
        private void Create1()
        {
            if (playerNumber == 1)
            {
                if (Game.Instance.InitializeSaveDevice())
                {
                    if (Game.Instance.SaveGame() == true)
                    {
                        FBEngine.controllerManager.SetOnlyController(1);
                        FBEngine.playerManager.OnlyPlayer = 0;
                        Game.Instance.LoadNewScene("Start", "Main");
                        Properties.AutoSave = true;
                    }
                    else
                    {
                        DisplayErrorMessage();
                    }
                }
                else
                {
                    DisplayErrorMessage();
                }
            }
        }

        /// <summary>
        /// Same as Create1 but for controller 2, which becomes player index 1.
        /// </summary>
        private void Create2()
        {
            if (playerNumber == 2)
            {
                if (Game.Instance.InitializeSaveDevice())
                {
                    if (Game.Instance.SaveGame() == true)
                    {
                        FBEngine.controllerManager.SetOnlyController(2);
                        FBEngine.playerManager.OnlyPlayer = 1;
                        Game.Instance.LoadNewScene("Start", "Main");
                        Properties.AutoSave = true;
                    }
                    else
                    {
                        DisplayErrorMessage();
                    }
                }
                else
                {
                    DisplayErrorMessage();
                }
            }
        }

        private void Create3()
        {
            if (playerNumber == 3)
            {
                if (Game.Instance.InitializeSaveDevice())
                {
                    if (Game.Instance.SaveGame() == true)
                    {
                        FBEngine.controllerManager.SetOnlyController(3);
                        FBEngine.playerManager.OnlyPlayer = 2;
                        Game.Instance.LoadNewScene("Start", "Main");
                        Properties.AutoSave = true;
                    }
                    else
                    {
                        DisplayErrorMessage();
                    }
                }
                else
                {
                    DisplayErrorMessage();
                }
            }
        }

        private void Create4()
        {
            if (playerNumber == 4)
            {
                if (Game.Instance.InitializeSaveDevice())
                {
                    if (Game.Instance.SaveGame() == true)
                    {
                        FBEngine.controllerManager.SetOnlyController(4);
                        FBEngine.playerManager.OnlyPlayer = 3;
                        Game.Instance.LoadNewScene("Start", "Main");
                        Properties.AutoSave = true;
                    }
                    else
                    {
                        DisplayErrorMessage();
                    }
                }
                else
                {
                    DisplayErrorMessage();
                }
            }
        }


        /// <summary>
        /// Acts only in the no-data state, and for any controller, because Back does not check
        /// playerNumber. It returns to waiting for any key and clears AutoSave. The Create and
        /// NoData handlers then do nothing, because playerNumber is 0.
        /// </summary>
        private void Back()
        {
            if (noData)
            {
                noData = false;
                playerNumber = 0;
                FBEngine.controllerManager.SetAnyKey(InputMap);
                Properties.AutoSave = false;
            }
        }

        private void NoData1()
        {
            // Continuing without a save still locks play to this controller, but with AutoSave
            // off. As with CreateN, only the controller that pressed may answer.
            if (playerNumber != 1) return;
            FBEngine.controllerManager.SetOnlyController(1);
            FBEngine.playerManager.OnlyPlayer = 0;
            Game.Instance.LoadNewScene("Start", "Main");
            Properties.AutoSave = false;
        }

        /// <summary>
        /// Same as NoData1 but for controller 2, which becomes player index 1.
        /// </summary>
        private void NoData2()
        {
            if (playerNumber != 2) return;
            FBEngine.controllerManager.SetOnlyController(2);
            FBEngine.playerManager.OnlyPlayer = 1;
            Game.Instance.LoadNewScene("Start", "Main");
            Properties.AutoSave = false;
        }

        private void NoData3()
        {
            if (playerNumber != 3) return;
            FBEngine.controllerManager.SetOnlyController(3);
            FBEngine.playerManager.OnlyPlayer = 2;
            Game.Instance.LoadNewScene("Start", "Main");
            Properties.AutoSave = false;
        }

        private void NoData4()
        {
            if (playerNumber != 4) return;
            FBEngine.controllerManager.SetOnlyController(4);
            FBEngine.playerManager.OnlyPlayer = 3;
            Game.Instance.LoadNewScene("Start", "Main");
            Properties.AutoSave = false;
        }

        /// <summary>
        /// Only shows the Error sprite; ProcessTick hides it again after errorCountTo ticks.
        /// </summary>
        private void DisplayErrorMessage()
        {
            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Error").Visible = true;
        }

        /// <summary>
        /// Each tick runs the waiting step while noData is false, then the no-data prompt step,
        /// then the error timeout. Any exception, such as a sprite lookup that finds nothing, is
        /// swallowed and ends that tick without any sign.
        /// </summary>
        public void ProcessTick(Move move, float dt)
        {
            try
            {
                if (noData == false)
                {
                    // Blink cycle: while Press is visible, count runs up to countTo and then hides
                    // it; while Press is hidden, count runs up to countToO and then shows it. Each
                    // switch resets count to 0.
                    if (TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Press").Visible == true)
                    {
                        if (count < countTo)
                        {
                            count++;
                        }
                        else
                        {
                            count = 0;
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Press").Visible = false;
                        }
                    }
                    else
                    {
                        if (count < countToO)
                        {
                            count++;
                        }
                        else
                        {
                            count = 0;
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Press").Visible = true;
                        }
                    }
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Data").Visible = false;

                    // Key is treated as the 1-based number of a controller that pressed, with 0
                    // meaning no press. Every branch below resets it to 0, so one press is handled
                    // only once.
                    if (FBEngine.controllerManager.Key >= 1)
                    {
                        ((EasyStorage.SaveDevice)Game.Instance.sharedSaveDevice).PromptForDevice();
                        if (Game.Instance.DataExists() == false)
                        {
                            // With no data, the pressing controller is remembered and its Create,
                            // NoData and Back commands are bound, which moves the screen to the
                            // no-data prompt.
                            noData = true;
                            playerNumber = FBEngine.controllerManager.Key;
                            SetupInput();
                            FBEngine.controllerManager.Key = 0;
                        }
                        else
                        {
                            // With data, a successful load skips the prompt. For example, Key 2
                            // locks input to controller 2, sets OnlyPlayer to 1, turns AutoSave on
                            // and loads Main.
                            if (Game.Instance.LoadGame() == true)
                            {
                                playerNumber = FBEngine.controllerManager.Key;
                                FBEngine.controllerManager.SetOnlyController(playerNumber);
                                FBEngine.playerManager.OnlyPlayer = playerNumber - 1;
                                FBEngine.controllerManager.Key = 0;
                                Properties.AutoSave = true;
                                Game.Instance.LoadNewScene("Start", "Main");
                            }
                            else
                            {
                                // A failed load shows Error, clears the player and goes back to
                                // waiting for any key.
                                DisplayErrorMessage();
                                FBEngine.controllerManager.Key = 0;
                                playerNumber = 0;
                                FBEngine.controllerManager.SetAnyKey(InputMap);
                            }
                        }
                    }
                }

                // This is checked after the waiting step, so the Data prompt replaces Press on the
                // same tick that noData is set.
                if (noData == true)
                {
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Press").Visible = false;
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Data").Visible = true;
                }


                // This runs in both states. errorCount counts the ticks while Error is visible and
                // hides it once the count reaches 120, then starts again from 0.
                if (TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Error").Visible == true)
                {
                    errorCount++;

                    if (errorCount >= errorCountTo)
                    {
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Error").Visible = false;
                        errorCount = 0;
                    }
                }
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
