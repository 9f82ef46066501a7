// Stand-in for the GarageGames.Torque engine (not available): the game base on MonoGame, its scene
// loader, schedule and tick loop. One engine tick per Update; Draw only clears the window.
using System;
using System.Collections.Generic;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;

namespace GarageGames.Torque.GameUtil
{
    public class TorqueGame : Microsoft.Xna.Framework.Game
    {
        public TorqueGame()
        {
            new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            Engine = new XNA.TorqueEngineComponent(this);
        }

        public SceneLoader SceneLoader { get; } = new SceneLoader();

        public XNA.TorqueEngineComponent Engine { get; }

        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            Engine.Tick((float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }

        /// <summary>The run is over: the engine is left empty for another run in this process.</summary>
        protected override void EndRun()
        {
            base.EndRun();
            TorqueObjectDatabase.Instance.Clear();
            ProcessList.Instance.Clear();
            PlayerManager.Instance.Clear();
            InputMap.Clear();
            GUICanvas.Instance.SetContentControl(null);
        }
    }

    public class SceneLoader
    {
        /// <summary>Starts a scene: what is registered from now on belongs to it. Scene files are not read.</summary>
        public void Load(string path)
        {
            TorqueObjectDatabase.Instance.Scenes.Add(path);
            Console.WriteLine("Scene loaded: " + path);
        }

        /// <summary>Deletes everything the scene holds.</summary>
        public void Unload(string path)
        {
            if (!TorqueObjectDatabase.Instance.Scenes.Contains(path))
                return;
            TorqueObjectDatabase.Instance.Unload(path);
            Console.WriteLine("Scene unloaded: " + path);
        }
    }
}

namespace GarageGames.Torque.XNA
{
    public class TorqueEngineComponent
    {
        private float _time;
        private readonly List<(float, ScheduledEventDelegate)> _events = new List<(float, ScheduledEventDelegate)>();

        internal TorqueEngineComponent(Microsoft.Xna.Framework.Game game)
        {
            Game = game;
            Instance = this;
        }

        public static TorqueEngineComponent Instance { get; private set; }

        public Microsoft.Xna.Framework.Game Game { get; }

        public TorqueEngineComponent RealTimeSchedule { get { return this; } }

        /// <summary>Calls the handler once, when the given milliseconds of game time have passed.</summary>
        public void Schedule(int milliseconds, ScheduledEventDelegate handler)
        {
            _events.Add((_time + milliseconds, handler));
        }

        internal void Tick(float dt)
        {
            InputMap.Poll();
            InputMap.Dispatch();
            PlayerManager.Instance.UpdateMoves();
            ProcessList.Instance.Tick(dt);

            _time += dt * 1000f;
            foreach (var due in _events.Where(e => e.Item1 <= _time).ToList())
            {
                _events.Remove(due);
                due.Item2(this, new ScheduledEventArguments());
            }

            List<T2DSceneObject> objects = TorqueObjectDatabase.Instance.Live().OfType<T2DSceneObject>().ToList();
            foreach (T2DSceneObject obj in objects)
                obj.Position += obj.Physics.Velocity * dt;
            foreach (T2DSceneObject obj in objects)
                if (!ReferenceEquals(obj.MountedTo, null))
                    obj.Position = obj.MountedTo.Position;

            TorqueObjectDatabase.Instance.DeleteMarked();
        }
    }
}

namespace GarageGames.Torque.Platform { internal class Namespace { } }

namespace GarageGames.Torque.MathUtil { internal class Namespace { } }

namespace GarageGames.Torque.Util { internal class Namespace { } }

namespace GarageGames.Torque.SFX { internal class Namespace { } }
