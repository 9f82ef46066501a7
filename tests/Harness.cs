using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework.GamerServices;
using StarterGame2D;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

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

        public int Ticks { get; private set; }

        protected abstract void Script();

        public void ProcessTick(Move move, float dt)
        {
            Ticks++;
            // Time runs fast but for a bubble in flight, whose path depends on the tick's length.
            bool flying = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShotBubble") != null;
            TorqueEngineComponent.Instance.Game.TargetElapsedTime = TimeSpan.FromMilliseconds(flying ? 16 : 1);
            if (_done || !_until())
                return;
            if (Ticks > 60000)
                _failure = new TimeoutException("the script did not finish");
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
            Assert.True(_done, "the run ended before the script did");
        }

        protected void WaitUntil(Func<bool> condition)
        {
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
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        public const int Start = 16, Back = 32, LeftShoulder = 256, A = 1024, B = 2048, X = 4096, Y = 8192;
        public const int StickX = 16384, StickY = 32768, Up = 65536, Down = 131072, Left = 262144, Right = 524288;

        static Harness()
        {
            // MonoGame keeps to the thread of its first game, so every run goes through this one.
            new Thread(() => { foreach (Action work in Work.GetConsumingEnumerable()) work(); }) { IsBackground = true }.Start();
        }

        /// <summary>Starts the program (or another main) with the driver and the templates, and waits for the end.</summary>
        public static void Play(Driver driver, bool templates = true, Action main = null)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try
                {
                    Reset();
                    if (templates)
                        RegisterTemplates();
                    ProcessList.Instance.AddTickCallback(driver);
                    (main ?? Game.Main)();
                }
                catch (Exception e) { error = e; }
                done.Set();
            });
            done.Wait();
            if (error != null)
                throw new Exception("the run failed", error);
            driver.Rethrow();
        }

        /// <summary>A fresh save folder and the state a new process starts with.</summary>
        public static string Reset()
        {
            string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(data);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            Guide.SimulateTrialMode = true;
            Properties.State = Properties.GameState.Menu;
            Properties.Type = Properties.GameType.Puzzle;
            Properties.AutoSave = false;
            Properties.CurrentLevel = 1;
            Properties.Score = 0;
            Properties.EndlessLevel = 0;
            return data;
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
