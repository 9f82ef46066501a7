/*
 * Tracks which of four gamepads are connected, which single pad a one-player game listens to, and
 * which pad most recently pressed a button, and it clears or installs Torque InputMap bindings for
 * those pads. PlugInUnplugControllers polls XNA's GamePad state into a 1-based connection array,
 * which ControllerXPluggedIn and MultipleControllersPluggedIn then read, so both report false
 * until a poll has run. SetOnlyController maps the numbers 1 to 4 onto 0-based Controller values,
 * and OnlyController exposes that value as the index passed to InputMap. SetAnyKey clears Key and
 * binds most buttons on each pad to a handler that writes that pad's 1-based number into Key for
 * the caller to read. Unbind, UnbindOnly and UnbindAll pass null handlers and a zero move binding
 * for every GamePadButtons value on one pad index or on all of them.
 */
using GarageGames.Torque.Core;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace ValreFen
{
    /// <summary>
    /// Two numbering schemes meet in this class. The connection slots and Key use 1 to 4, while
    /// Controller values, OnlyController and every InputMap index used below run from 0 to 3. Add
    /// or subtract one when crossing between them. For example, SetOnlyController(3) stores
    /// Controller.Three, whose int value 2 is what OnlyController returns, and AnyKey3, which is
    /// bound on index 2, sets Key to 3.
    /// </summary>
    public class ControllerManager
    {
        /// <summary>
        /// Default is controller one. If single player game, this is the only one that will be bound (and the one they use).
        /// </summary>
        Controller SingleController;
        /// <summary>
        /// Has five slots so that pad numbers 1 to 4 can index it directly without subtracting one.
        /// Slot 0 is allocated but never written by the poll, so it stays false, and
        /// MultipleControllersPluggedIn skips it.
        /// </summary>
        bool[] ControllerPluggedIn;

        /// <summary>
        /// Public and written in two places: SetAnyKey resets it to 0, and AnyKey1 to AnyKey4 set
        /// it to 1 to 4. A value of 0 means no bound input has reported a positive value since the
        /// last SetAnyKey. A later press from another pad overwrites an earlier one, so Key holds
        /// the most recent pad, not the first.
        /// </summary>
        public int Key;

        /// <summary>
        /// Starts with Controller.One (input-map index 0) as the single controller and all five
        /// connection slots false. Until the first PlugInUnplugControllers call, every pad reads as
        /// unplugged and MultipleControllersPluggedIn returns false.
        /// </summary>
        public ControllerManager()
        {
            SingleController = Controller.One;
            ControllerPluggedIn = new bool[5];
            // The inclusive bound 4 covers every slot of the length-5 array, including the unused
            // slot 0.
            for (int i = 0; i <= 4; ++i)
            {
                ControllerPluggedIn[i] = false;
            }
        }

        /// <summary>
        /// Returns the 0-based int of the stored enum: 0 after SetOnlyController(1) and 3 after
        /// SetOnlyController(4). This is the form that the InputMap calls in this class take as
        /// their first argument, as UnbindOnly shows.
        /// </summary>
        public int OnlyController
        {
            get
            {
                return (int)SingleController;
            }
        }

        /// <summary>
        /// Takes a 1-based pad number and stores the Controller one below it. Example:
        /// SetOnlyController(2) stores Controller.Two, and OnlyController then returns 1.
        /// </summary>
        public void SetOnlyController(int controllerNumber)
        {
            // The switch has no default, so 0, 5 or a negative number leaves the previous choice
            // unchanged without any error.
            switch (controllerNumber)
            {
                case 1:
                    SingleController = Controller.One;
                    break;
                case 2:
                    SingleController = Controller.Two;
                    break;
                case 3:
                    SingleController = Controller.Three;
                    break;
                case 4:
                    SingleController = Controller.Four;
                    break;
            }
        }

        /// <summary>
        /// The index must be 0 to 4, since a number outside that range makes the array access throw
        /// IndexOutOfRangeException. The only callers pass 1 to 4 from PlugInUnplugControllers.
        /// </summary>
        void ConnectController(int controllerNumber, bool connected)
        {
            ControllerPluggedIn[controllerNumber] = connected;
        }
        /// <summary>
        /// Asks XNA's GamePad for PlayerIndex One through Four and stores each IsConnected result
        /// in slots 1 through 4. Both states are written, so a pad that has been unplugged has its
        /// slot cleared to false. Nothing in this class calls this method, so connection queries
        /// reflect only the most recent explicit call.
        /// </summary>
        public void PlugInUnplugControllers()
        {
            // PlayerIndex.One is stored at slot 1, not slot 0, and the three blocks below follow
            // the same one-up shift for Two, Three and Four.
            GamePadState player1State = GamePad.GetState(PlayerIndex.One);
            if (player1State.IsConnected)
            {
                ConnectController(1, true);
            }
            else
            {
                ConnectController(1, false);
            }
            // Reads the second pad's state and records it at slot 2.
            GamePadState player2State = GamePad.GetState(PlayerIndex.Two);
            if (player2State.IsConnected)
            {
                ConnectController(2, true);
            }
            else
            {
                ConnectController(2, false);
            }
            // Reads the third pad's state and records it at slot 3.
            GamePadState player3State = GamePad.GetState(PlayerIndex.Three);
            if (player3State.IsConnected)
            {
                ConnectController(3, true);
            }
            else
            {
                ConnectController(3, false);
            }
            // Reads the fourth pad's state and records it at slot 4, the last slot of the array.
            GamePadState player4State = GamePad.GetState(PlayerIndex.Four);
            if (player4State.IsConnected)
            {
                ConnectController(4, true);
            }
            else
            {
                ConnectController(4, false);
            }
        }

        /// <summary>
        /// Returns the flag stored for x as of the last poll, using the 1-to-4 numbering. An x of 0
        /// gives false because slot 0 is only ever set by the constructor, and an x outside 0 to 4
        /// throws IndexOutOfRangeException.
        /// </summary>
        public bool ControllerXPluggedIn(int x)
        {
            if (ControllerPluggedIn[x])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts the connected slots from 1 to 4 and returns true only for two or more. For
        /// example, pads 1 and 3 connected gives a count of 2 and true, only pad 2 gives 1 and
        /// false, and no pads gives false.
        /// </summary>
        public bool MultipleControllersPluggedIn()
        {
            int numPluggedIn = 0;
            // Starting at 1 keeps the unused slot 0 out of the count.
            for (int i = 1; i <= 4; ++i)
            {
                if (ControllerPluggedIn[i])
                {
                    ++numPluggedIn;
                }
            }

            // The comparison is strict, so a single connected pad returns false.
            if (numPluggedIn > 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Takes a 0-based input-map index; UnbindAll passes 0 through 3. For every one of the 31
        /// GamePadButtons values, including None, it makes three passes: a command with null for
        /// both handlers, an action with a null handler, and a move of type StickAnalogHorizontal
        /// with 0. The effect of these null and zero bindings inside InputMap is decided by Torque;
        /// this method only supplies them.
        /// </summary>
        public void Unbind(int controllerNumber, GarageGames.Torque.Sim.InputMap inputMap)
        {
            // Binds each of the buttons/keys to do nothing
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.DPadUp, null, null);
            // The cast turns each enum member into its bit value as the button id for InputMap;
            // DPadDown, for example, becomes 2048.
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.DPadDown, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.DPadLeft, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.DPadRight, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.A, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.B, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.X, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.Y, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.Up, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.Down, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.Left, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.Right, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.LeftStick, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.LeftThumbX, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.LeftThumbY, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.RightTrigger, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.LeftTrigger, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.RightThumbstickUp, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.RightThumbstickDown, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.RightStick, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.RightThumbX, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.RightThumbY, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.LeftShoulder, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.RightShoulder, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.LeftThumbstickUp, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.LeftThumbstickDown, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.RightThumbstickRight, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.RightThumbstickLeft, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.Start, null, null);
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.Back, null, null);
            // None casts to 0, so the id 0 is given a binding too.
            inputMap.BindCommand(controllerNumber, (int)GamePadButtons.None, null, null);

            // The action pass covers all 16 inputs that SetAnyKey binds, so running this over an
            // index after SetAnyKey passes null for each input that had an AnyKey handler on that
            // index.
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.DPadUp, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.DPadDown, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.DPadLeft, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.DPadRight, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.A, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.B, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.X, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.Y, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.Up, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.Down, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.Left, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.Right, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.LeftStick, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.LeftThumbX, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.LeftThumbY, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.RightTrigger, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.LeftTrigger, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.RightThumbstickUp, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.RightThumbstickDown, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.RightStick, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.RightThumbX, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.RightThumbY, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.LeftShoulder, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.RightShoulder, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.LeftThumbstickUp, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.LeftThumbstickDown, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.RightThumbstickRight, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.RightThumbstickLeft, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.Start, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.Back, null);
            inputMap.BindAction(controllerNumber, (int)GamePadButtons.None, null);

            // The move pass uses the same StickAnalogHorizontal type and 0 for buttons and analog
            // axes alike.
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.DPadUp, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.DPadDown, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.DPadLeft, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.DPadRight, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.A, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.B, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.X, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.Y, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.Up, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.Down, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.Left, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.Right, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.LeftStick, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.LeftThumbX, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.LeftThumbY, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.RightTrigger, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.LeftTrigger, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.RightThumbstickUp, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.RightThumbstickDown, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.RightStick, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.RightThumbX, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.RightThumbY, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.LeftShoulder, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.RightShoulder, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.LeftThumbstickUp, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.LeftThumbstickDown, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.RightThumbstickRight, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.RightThumbstickLeft, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.Start, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.Back, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(controllerNumber, (int)GamePadButtons.None, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
        }
        /// <summary>
        /// Makes the same three passes as Unbind, but it takes the index from
        /// FBEngine.controllerManager.OnlyController, not from this instance's SingleController. On
        /// the instance held by FBEngine, this matches Unbind(OnlyController, inputMap). On any
        /// other instance it follows the pad chosen on FBEngine's instance, not its own.
        /// </summary>
        public void UnbindOnly(GarageGames.Torque.Sim.InputMap inputMap)
        {
            // Binds each of the buttons/keys to do nothing
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadUp, null, null);
            // The property is read again on every call. For example, after
            // FBEngine.controllerManager.SetOnlyController(1), every line here targets input-map
            // index 0.
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadDown, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadLeft, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadRight, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.A, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.B, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.X, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Y, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Up, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Down, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Left, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Right, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftStick, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbX, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbY, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightTrigger, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftTrigger, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickUp, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickDown, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightStick, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbX, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbY, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftShoulder, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightShoulder, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbstickUp, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbstickDown, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickRight, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickLeft, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Start, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Back, null, null);
            inputMap.BindCommand(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.None, null, null);

            // The action pass for the chosen pad's index, with the same 31 ids and a null handler.
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadUp, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadDown, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadLeft, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadRight, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.A, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.B, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.X, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Y, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Up, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Down, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Left, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Right, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftStick, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbX, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbY, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightTrigger, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftTrigger, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickUp, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickDown, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightStick, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbX, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbY, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftShoulder, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightShoulder, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbstickUp, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbstickDown, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickRight, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickLeft, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Start, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Back, null);
            inputMap.BindAction(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.None, null);

            // The move pass for the chosen pad's index, each id bound as StickAnalogHorizontal
            // with 0.
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadUp, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadDown, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadLeft, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.DPadRight, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.A, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.B, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.X, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Y, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Up, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Down, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Left, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Right, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftStick, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbX, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbY, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightTrigger, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftTrigger, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickUp, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickDown, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightStick, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbX, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbY, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftShoulder, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightShoulder, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbstickUp, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.LeftThumbstickDown, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickRight, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.RightThumbstickLeft, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Start, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.Back, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(FBEngine.controllerManager.OnlyController, (int)GamePadButtons.None, GarageGames.Torque.Sim.MoveMapTypes.StickAnalogHorizontal, 0);
        }

        /// <summary>
        /// Calls Unbind for indices 0, 1, 2 and 3, which are the int values of the four Controller
        /// members. That is 4 × 3 × 31 = 372 bind calls in total. Connection state is not checked,
        /// so pads that are not plugged in are unbound as well.
        /// </summary>
        public void UnbindAll(GarageGames.Torque.Sim.InputMap inputMap)
        {
            for(int i = 0; i <= 3; ++i)
            {
                Unbind(i, inputMap);
            }
        }

        /// <summary>
        /// Values 0 to 3 are the input-map indices. Each CONTROLLER_ name is an alias with the same
        /// value, so (int)Controller.CONTROLLER_TWO and (int)Controller.Two are both 1 and compare
        /// equal.
        /// </summary>
        public enum Controller
        {
            One = 0,
            Two = 1,
            Three = 2,
            Four = 3,
            CONTROLLER_ONE = One,
            CONTROLLER_TWO = Two,
            CONTROLLER_THREE = Three,
            CONTROLLER_FOUR = Four
        }

        /// <summary>
        /// Every member except None is a distinct power of two, from 1 for A up to 536870912 for
        /// LeftThumbstickDown, so each id is unique and fits in an int. The enum is private, so the
        /// int ids are only produced inside this class.
        /// </summary>
        private enum GamePadButtons
        {
            /// <summary>
            /// The only member with no bit set, and it is passed as an id only by the unbind
            /// methods.
            /// </summary>
            None = 0,
            A = 1,
            B = 2,
            X = 4,
            Y = 8,
            Start = 16,
            Back = 32,
            LeftStick = 64,
            RightStick = 128,
            LeftShoulder = 256,
            RightShoulder = 512,
            /// <summary>
            /// The four D-pad directions take consecutive bits from 1024 to 8192.
            /// </summary>
            DPadUp = 1024,
            DPadDown = 2048,
            DPadLeft = 4096,
            DPadRight = 8192,
            /// <summary>
            /// The two left-thumb axes come right after the D-pad bits, at 16384 and 32768.
            /// </summary>
            LeftThumbX = 16384,
            LeftThumbY = 32768,
            /// <summary>
            /// Up, Down, Left and Right are separate members from the D-pad directions, with their
            /// own bits from 65536 to 524288.
            /// </summary>
            Up = 65536,
            Down = 131072,
            Left = 262144,
            Right = 524288,
            RightThumbX = 1048576,
            RightThumbY = 2097152,
            /// <summary>
            /// The triggers sit at 4194304 and 8388608, after the right-thumb axes.
            /// </summary>
            RightTrigger = 4194304,
            LeftTrigger = 8388608,
            RightThumbstickUp = 16777216,
            RightThumbstickDown = 33554432,
            RightThumbstickRight = 67108864,
            RightThumbstickLeft = 134217728,
            LeftThumbstickUp = 268435456,
            /// <summary>
            /// The highest bit used, 2^29, is still below int.MaxValue, so the casts here never
            /// overflow.
            /// </summary>
            LeftThumbstickDown = 536870912
        }

        /// <summary>
        /// Resets Key to 0, then binds the same 16 inputs on each index from 0 to 3 to that index's
        /// handler: index 0 to AnyKey1 through index 3 to AnyKey4. The bound inputs are A, B, X, Y,
        /// Start, Back, both shoulders, both stick clicks, the four D-pad directions,
        /// LeftThumbstickUp and LeftThumbstickDown. The triggers, the thumb axes, Up, Down, Left,
        /// Right, the right-stick directions and None are not bound here, so they never change Key.
        /// </summary>
        public void SetAnyKey(GarageGames.Torque.Sim.InputMap inputMap)
        {
            // Clearing Key before binding means a value left over from an earlier round is not
            // read as a new press.
            Key = 0;
            // Index 0's handler writes 1, which moves into the 1-based numbering used by
            // ControllerPluggedIn and SetOnlyController. For example, after a press here,
            // SetOnlyController(Key) selects Controller.One, the same index these bindings used.
            inputMap.BindAction(0, (int)GamePadButtons.DPadUp, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.DPadDown, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.Back, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.B, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.X, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.LeftShoulder, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.LeftStick, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.LeftThumbstickUp, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.Y, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.RightShoulder, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.RightStick, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.LeftThumbstickDown, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.Start, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.A, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.DPadLeft, AnyKey1);
            inputMap.BindAction(0, (int)GamePadButtons.DPadRight, AnyKey1);

            // Index 1 is bound to AnyKey2, so a press there sets Key to 2.
            inputMap.BindAction(1, (int)GamePadButtons.DPadUp, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.DPadDown, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.Back, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.B, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.X, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.LeftShoulder, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.LeftStick, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.LeftThumbstickUp, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.Y, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.RightShoulder, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.RightStick, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.LeftThumbstickDown, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.Start, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.A, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.DPadLeft, AnyKey2);
            inputMap.BindAction(1, (int)GamePadButtons.DPadRight, AnyKey2);

            // Index 2 is bound to AnyKey3, so a press there sets Key to 3.
            inputMap.BindAction(2, (int)GamePadButtons.DPadUp, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.DPadDown, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.Back, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.B, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.X, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.LeftShoulder, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.LeftStick, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.LeftThumbstickUp, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.Y, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.RightShoulder, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.RightStick, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.LeftThumbstickDown, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.Start, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.A, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.DPadLeft, AnyKey3);
            inputMap.BindAction(2, (int)GamePadButtons.DPadRight, AnyKey3);

            // Index 3 is bound to AnyKey4, so a press there sets Key to 4.
            inputMap.BindAction(3, (int)GamePadButtons.DPadUp, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.DPadDown, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.Back, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.B, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.X, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.LeftShoulder, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.LeftStick, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.LeftThumbstickUp, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.Y, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.RightShoulder, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.RightStick, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.LeftThumbstickDown, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.Start, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.A, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.DPadLeft, AnyKey4);
            inputMap.BindAction(3, (int)GamePadButtons.DPadRight, AnyKey4);
        }

        /// <summary>
        /// Receives the value the input map reports for a bound input on index 0. Only a strictly
        /// positive value sets Key to 1, and 0 or a negative value leaves Key as it is. Nothing
        /// here clears Key, so it keeps its value until SetAnyKey runs again or another handler
        /// overwrites it.
        /// </summary>
        public void AnyKey1(float val)
        {
            if (val > 0)
            {
                Key = 1;
            }
        }

        /// <summary>
        /// Same test as AnyKey1, for index 1, writing 2.
        /// </summary>
        public void AnyKey2(float val)
        {
            if (val > 0)
            {
                Key = 2;
            }
        }

        /// <summary>
        /// Same test as AnyKey1, for index 2, writing 3.
        /// </summary>
        public void AnyKey3(float val)
        {
            if (val > 0)
            {
                Key = 3;
            }
        }

        /// <summary>
        /// Same test as AnyKey1, for index 3, writing 4. This is the largest value Key can take.
        /// </summary>
        public void AnyKey4(float val)
        {
            if (val > 0)
            {
                Key = 4;
            }
        }
    }
}
