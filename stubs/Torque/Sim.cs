// Stand-in for the GarageGames.Torque engine (not available): ticks, moves, the schedule, players
// and input maps. Pads come from MonoGame; the keyboard stands in for pad 0; a test may hold codes
// through InputMap.Hold and InputMap.Release, which feed the same path.
using System;
using System.Collections.Generic;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace GarageGames.Torque.Sim
{
    public interface ITickObject
    {
        void ProcessTick(Move move, float dt);

        void InterpolateTick(float k);
    }

    public struct MoveStick { public float X; public float Y; }

    public struct MoveLever { public float Value; }

    public struct MoveButton { public bool Pushed; }

    public class Move
    {
        public MoveStick[] Sticks = new MoveStick[4];
        public MoveLever[] Levers = new MoveLever[8];
        public MoveButton[] Buttons = new MoveButton[8];
    }

    public enum MoveMapTypes
    {
        StickAnalogHorizontal,
        StickAnalogVertical,
        TriggerAnalog,
        LeverAnalog,
        Button
    }

    public class ScheduledEventArguments : EventArgs { }

    public delegate void ScheduledEventDelegate(object sender, ScheduledEventArguments args);

    public class ProcessList
    {
        private class Callback
        {
            public TorqueObject Owner;
            public ITickObject Tick;
        }

        public static ProcessList Instance { get; } = new ProcessList();

        private readonly List<Callback> _callbacks = new List<Callback>();

        public bool UseInterpolation { get; set; }

        public void AddTickCallback(ITickObject tick) { AddTickCallback(null, tick); }

        public void AddTickCallback(TorqueObject owner, ITickObject tick)
        {
            if (!_callbacks.Any(c => ReferenceEquals(c.Tick, tick)))
                _callbacks.Add(new Callback { Owner = owner, Tick = tick });
        }

        /// <summary>Drops the callbacks the object owns and the object's own callback.</summary>
        public void RemoveObject(TorqueObject obj)
        {
            _callbacks.RemoveAll(c => ReferenceEquals(c.Owner, obj) || ReferenceEquals(c.Tick, obj));
        }

        /// <summary>
        /// Only ProcessTick is called here: this stub never calls InterpolateTick, and
        /// UseInterpolation is only stored, unlike Torque X, whose process list also calls
        /// InterpolateTick between ticks.
        /// </summary>
        internal void Tick(float dt)
        {
            foreach (Callback callback in _callbacks.ToList())
                if (_callbacks.Contains(callback))
                    callback.Tick.ProcessTick(PlayerManager.Instance.MoveFor(callback.Owner), dt);
        }

        internal void Clear() { _callbacks.Clear(); }
    }

    public class PlayerManager
    {
        public class Player
        {
            internal readonly Move Move = new Move();

            public TorqueObject ControlObject { get; set; }

            public InputMap InputMap { get; } = new InputMap();
        }

        public static PlayerManager Instance { get; } = new PlayerManager();

        private Player[] _players = NewPlayers();

        private static Player[] NewPlayers() { return Enumerable.Range(0, 4).Select(i => new Player()).ToArray(); }

        public Player GetPlayer(int index) { return _players[index]; }

        internal IEnumerable<InputMap> Maps { get { return _players.Select(p => p.InputMap); } }

        internal Move MoveFor(TorqueObject owner)
        {
            if (ReferenceEquals(owner, null))
                return null;
            Player player = _players.FirstOrDefault(p => ReferenceEquals(p.ControlObject, owner));
            return player == null ? null : player.Move;
        }

        internal void UpdateMoves()
        {
            foreach (Player player in _players)
                player.InputMap.FillMove(player.Move);
        }

        internal void Clear() { _players = NewPlayers(); }
    }

    public class InputMap
    {
        public delegate void MakeDelegate();

        public delegate void BreakDelegate();

        public delegate void ActionDelegate(float value);

        /// <summary>Keys of the keyboard, which stands in for pad 0.</summary>
        public enum SpecialKeys
        {
            Enter = 13,
            Escape = 27
        }

        // The codes of the pad inputs, as the game's screens number them.
        private static readonly int[] Codes =
        {
            16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384, 32768,
            65536, 131072, 262144, 524288, 67108864, 134217728, (int)SpecialKeys.Enter, (int)SpecialKeys.Escape
        };

        private static readonly Dictionary<(int, int), float> Held = new Dictionary<(int, int), float>();
        private static Dictionary<(int, int), float> _current = new Dictionary<(int, int), float>();
        private static Dictionary<(int, int), float> _previous = new Dictionary<(int, int), float>();

        private readonly Dictionary<(int, int), (MakeDelegate, BreakDelegate)> _commands = new Dictionary<(int, int), (MakeDelegate, BreakDelegate)>();
        private readonly Dictionary<(int, int), ActionDelegate> _actions = new Dictionary<(int, int), ActionDelegate>();
        private readonly Dictionary<(int, int), (MoveMapTypes, int)> _moves = new Dictionary<(int, int), (MoveMapTypes, int)>();
        private readonly HashSet<(int, int)> _actionsDown = new HashSet<(int, int)>();
        private readonly HashSet<(int, int)> _commandsDown = new HashSet<(int, int)>();

        public void BindCommand(int device, int objectId, MakeDelegate make, BreakDelegate brk)
        {
            _commands.Remove((device, objectId));
            if (make != null || brk != null)
                _commands[(device, objectId)] = (make, brk);
        }

        public void BindAction(int device, int objectId, ActionDelegate action)
        {
            _actions.Remove((device, objectId));
            if (action != null)
                _actions[(device, objectId)] = action;
        }

        public void BindMove(int device, int objectId, MoveMapTypes type, int moveIndex)
        {
            _moves[(device, objectId)] = (type, moveIndex);
        }

        /// <summary>Holds an input of a pad at a value (1 for a button) until Release, as a player would.</summary>
        public static void Hold(int device, int objectId, float value = 1f) { Held[(device, objectId)] = value; }

        public static void Release(int device, int objectId) { Held.Remove((device, objectId)); }

        private static float Key(KeyboardState keys, Keys key) { return keys.IsKeyDown(key) ? 1f : 0f; }

        private static float Button(ButtonState state) { return state == ButtonState.Pressed ? 1f : 0f; }

        private static float Read(int code, GamePadState pad, KeyboardState keys)
        {
            switch (code)
            {
                case 16: return Math.Max(Button(pad.Buttons.Start), Key(keys, Keys.Enter));
                case 32: return Math.Max(Button(pad.Buttons.Back), Key(keys, Keys.Escape));
                case 64: return Button(pad.Buttons.LeftStick);
                case 128: return Button(pad.Buttons.RightStick);
                case 256: return Math.Max(Button(pad.Buttons.LeftShoulder), Key(keys, Keys.Q));
                case 512: return Math.Max(Button(pad.Buttons.RightShoulder), Key(keys, Keys.E));
                case 1024: return Math.Max(Button(pad.Buttons.A), Key(keys, Keys.A));
                case 2048: return Math.Max(Button(pad.Buttons.B), Key(keys, Keys.B));
                case 4096: return Math.Max(Button(pad.Buttons.X), Key(keys, Keys.X));
                case 8192: return Math.Max(Button(pad.Buttons.Y), Key(keys, Keys.Y));
                case 16384: return MathHelper.Clamp(pad.ThumbSticks.Left.X + Key(keys, Keys.L) - Key(keys, Keys.J), -1f, 1f);
                case 32768: return MathHelper.Clamp(pad.ThumbSticks.Left.Y + Key(keys, Keys.I) - Key(keys, Keys.K), -1f, 1f);
                case 65536: return Math.Max(Button(pad.DPad.Up), Key(keys, Keys.Up));
                case 131072: return Math.Max(Button(pad.DPad.Down), Key(keys, Keys.Down));
                case 262144: return Math.Max(Button(pad.DPad.Left), Key(keys, Keys.Left));
                case 524288: return Math.Max(Button(pad.DPad.Right), Key(keys, Keys.Right));
                case 67108864: return Math.Max(pad.Triggers.Left, Key(keys, Keys.Z));
                case 134217728: return Math.Max(pad.Triggers.Right, Key(keys, Keys.C));
                case (int)SpecialKeys.Enter: return Key(keys, Keys.Enter);
                case (int)SpecialKeys.Escape: return Key(keys, Keys.Escape);
                default: return 0f;
            }
        }

        /// <summary>Reads every pad (and the keyboard as pad 0) and the held inputs for this tick.</summary>
        internal static void Poll()
        {
            _previous = _current;
            _current = new Dictionary<(int, int), float>();
            for (int device = 0; device < 4; device++)
            {
                GamePadState pad = GamePad.GetState((PlayerIndex)device);
                KeyboardState keys = device == 0 ? Keyboard.GetState() : new KeyboardState();
                foreach (int code in Codes)
                {
                    float held;
                    float value = Read(code, pad, keys);
                    if (Held.TryGetValue((device, code), out held) && Math.Abs(held) > Math.Abs(value))
                        value = held;
                    _current[(device, code)] = value;
                }
            }
        }

        private static float Value(Dictionary<(int, int), float> values, (int, int) key)
        {
            float value;
            return values.TryGetValue(key, out value) ? value : 0f;
        }

        /// <summary>Presses and releases since the last poll go to the maps active when the tick began.</summary>
        internal static void Dispatch()
        {
            List<InputMap> maps = ActiveMaps().ToList();
            foreach (InputMap map in maps)
                foreach (var key in _current.Keys)
                {
                    bool now = Value(_current, key) != 0f, before = Value(_previous, key) != 0f;
                    if (now != before && ActiveMaps().Contains(map))
                        map.Fire(key, now);
                }
        }

        private static IEnumerable<InputMap> ActiveMaps()
        {
            GUISceneview control = GUICanvas.Instance.ContentControl;
            return (control == null ? new InputMap[0] : new[] { control.InputMap }).Concat(PlayerManager.Instance.Maps);
        }

        /// <summary>A release reaches only the bindings that had the press, so a button that opens a screen
        /// does not also act on the bindings that screen makes before it is let go.</summary>
        private void Fire((int, int) key, bool pressed)
        {
            (MakeDelegate, BreakDelegate) command;
            ActionDelegate action;
            if (pressed)
            {
                if (_actions.TryGetValue(key, out action))
                {
                    _actionsDown.Add(key);
                    action(1f);
                }
                if (_commands.TryGetValue(key, out command))
                {
                    _commandsDown.Add(key);
                    command.Item1?.Invoke();
                }
                return;
            }
            if (_actionsDown.Remove(key) && _actions.TryGetValue(key, out action))
                action(0f);
            if (_commandsDown.Remove(key) && _commands.TryGetValue(key, out command))
                command.Item2?.Invoke();
        }

        internal void FillMove(Move move)
        {
            foreach (var binding in _moves)
            {
                float value = Value(_current, binding.Key);
                int index = binding.Value.Item2;
                switch (binding.Value.Item1)
                {
                    case MoveMapTypes.StickAnalogHorizontal: move.Sticks[index].X = value; break;
                    case MoveMapTypes.StickAnalogVertical: move.Sticks[index].Y = value; break;
                    case MoveMapTypes.Button: move.Buttons[index].Pushed = value != 0f; break;
                    default: move.Levers[index].Value = value; break;
                }
            }
        }

        internal static void Clear()
        {
            Held.Clear();
            _current.Clear();
            _previous.Clear();
        }
    }
}

namespace GarageGames.Torque.Input { internal class Namespace { } }
