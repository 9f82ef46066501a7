using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using StarterGame2D;
using Xunit;


namespace Tests
{
    /// <summary>
    /// A tick object added before the run: its Script runs on a thread of its own, one step per
    /// engine tick, while the game waits, so it may press inputs and read the game's state.
    /// </summary>
    public abstract class Driver : ITickObject
    {
        private readonly SemaphoreSlim _resume = new SemaphoreSlim(0);
        private readonly SemaphoreSlim _yielded = new SemaphoreSlim(0);
        private Func<bool> _until = () => true;
        private Thread _thread;
        private volatile bool _done;
        private Exception _failure;
        private string _waiting;

        public int Ticks { get; private set; }

        /// <summary>Whether the bubble templates of the level scene are registered before the run.</summary>
        public virtual bool Templates { get { return true; } }

        /// <summary>What starts the run: the program, unless a driver runs the bare engine.</summary>
        public virtual void Main() { Game.Main(); }

        protected abstract void Script();

        public void ProcessTick(Move move, float dt)
        {
            Ticks++;
            // Time runs fast but for a bubble in flight, whose path depends on the tick's length.
            bool flying = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble") != null;
            Microsoft.Xna.Framework.Game game = TorqueEngineComponent.Instance.Game;
            TimeSpan tick = TimeSpan.FromMilliseconds(flying ? 16 : 1);
            if (game.TargetElapsedTime != tick)
            {
                // MonoGame's catch-up keeps the tick length the frame began with: end the frame here.
                game.TargetElapsedTime = tick;
                game.ResetElapsedTime();
            }
            if (_done)
                return;
            if (Ticks > 20000)
                _failure = new TimeoutException("the script did not finish; it waited at\n" + _waiting);
            else if (!_until())
                return;
            else if (_thread == null)
            {
                _thread = new Thread(Body) { IsBackground = true };
                _thread.Start();
                _yielded.Wait();
            }
            else
            {
                _resume.Release();
                _yielded.Wait();
            }
            if (_done || _failure != null)
            {
                _done = true;
                TorqueEngineComponent.Instance.Game.Exit();
            }
        }

        public void InterpolateTick(float k) { }

        private void Body()
        {
            try { Script(); }
            catch (Exception e) { _failure = e; }
            _done = true;
            _yielded.Release();
        }

        internal void Rethrow()
        {
            if (_failure != null)
                throw new Exception("script failed at tick " + Ticks, _failure);
            Assert.True(_done || _exitExpected, "the run ended before the script did");
        }

        private volatile bool _exitExpected;

        /// <summary>Waits for the program to end by itself.</summary>
        protected void ExpectExit()
        {
            _exitExpected = true;
            WaitTicks(300);
            Assert.Fail("the program did not end");
        }

        protected void WaitUntil(Func<bool> condition)
        {
            _waiting = new StackTrace(1, true).ToString();
            _until = condition;
            _yielded.Release();
            _resume.Wait();
        }

        protected void WaitTicks(int count)
        {
            int end = Ticks + count;
            WaitUntil(() => Ticks >= end);
        }

        /// <summary>Presses and releases an input, as a player taps a button.</summary>
        protected void Press(int code, int device = 0)
        {
            InputMap.Hold(device, code);
            WaitTicks(1);
            InputMap.Release(device, code);
            WaitTicks(1);
        }

        protected static T Find<T>(string name) where T : TorqueObject
        {
            return TorqueObjectDatabase.Instance.FindObject<T>(name);
        }
    }

    public static class Harness
    {
        public const int Start = 16, Back = 32, LeftShoulder = 256, A = 1024, B = 2048, X = 4096, Y = 8192;
        public const int StickX = 16384, StickY = 32768, Up = 65536, Down = 131072, Left = 262144, Right = 524288;

        /// <summary>
        /// Runs the driver in a process of its own (MonoGame takes one game window per run, and the
        /// game keeps its state in statics), with the save folder and console input given.
        /// </summary>
        public static void Play<T>(string saveFolder = null, string input = "", params string[] args) where T : Driver
        {
            saveFolder = saveFolder ?? NewSaveFolder();
            ProcessStartInfo start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.ArgumentList.Add(typeof(Harness).Assembly.Location);
            start.ArgumentList.Add(typeof(T).FullName);
            foreach (string arg in args)
                start.ArgumentList.Add(arg);
            start.Environment["XDG_DATA_HOME"] = saveFolder;
            using (Process process = Process.Start(start))
            {
                Task<string> output = process.StandardOutput.ReadToEndAsync();
                Task<string> error = process.StandardError.ReadToEndAsync();
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                if (!process.WaitForExit(120000))
                    process.Kill(true);
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, output.Result + error.Result);
            }
        }

        /// <summary>The last scene loaded, as the stand-in prints it: what a person sees of the screens.</summary>
        public static volatile string Scene = "";

        private class SceneWatch : TextWriter
        {
            private readonly TextWriter _out;

            public SceneWatch(TextWriter output) { _out = output; }

            public override System.Text.Encoding Encoding { get { return _out.Encoding; } }

            public override void Write(char value) { _out.Write(value); }

            public override void WriteLine(string value)
            {
                if (value != null && value.StartsWith("Scene loaded: "))
                    Scene = Path.GetFileNameWithoutExtension(value.Replace('\\', '/'));
                _out.WriteLine(value);
            }
        }

        public static string NewSaveFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>The child process: runs one driver with the program and reports how it went.</summary>
        public static int Main(string[] args)
        {
            try
            {
                Type type = typeof(Harness).Assembly.GetType(args[0]);
                Driver driver = (Driver)(args.Length > 1
                    ? Activator.CreateInstance(type, new object[] { args.Skip(1).ToArray() })
                    : Activator.CreateInstance(type));
                Console.SetOut(new SceneWatch(Console.Out));
                if (driver.Templates)
                    RegisterTemplates();
                ProcessList.Instance.AddTickCallback(driver);
                driver.Main();
                driver.Rethrow();
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return 1;
            }
        }

        /// <summary>The bubble templates a level scene holds: "RedSuper" and so on, each with its colour.</summary>
        public static void RegisterTemplates()
        {
            foreach (Properties.BubbleColor color in Enum.GetValues(typeof(Properties.BubbleColor)))
            {
                if (color == Properties.BubbleColor.None)
                    continue;
                T2DAnimatedSprite template = new T2DAnimatedSprite { Name = color + "Super" };
                template.Components.FindComponent<Bubble>().Color = color;
                TorqueObjectDatabase.Instance.Register(template);
            }
        }
    }
}
