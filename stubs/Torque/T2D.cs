// Stand-in for the GarageGames.Torque engine (not available): 2D scene objects with no renderer and
// no collision response. Animations have no frames, so a played animation finishes at once.
using System;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.Materials;
using Microsoft.Xna.Framework;

namespace GarageGames.Torque.T2D
{
    public class T2DPhysicsComponent
    {
        public Vector2 Velocity { get; set; }
    }

    public class T2DSceneObject : TorqueObject
    {
        private float _rotation;

        public T2DSceneObject() { Components = new TorqueComponentContainer(this); }

        public Vector2 Position { get; set; }

        /// <summary>Degrees clockwise from up, kept in 0..360.</summary>
        public float Rotation
        {
            get { return _rotation; }
            set { _rotation = ((value % 360f) + 360f) % 360f; }
        }

        public bool Visible { get; set; } = true;

        public float VisibilityLevel { get; set; } = 1f;

        public bool CollisionsEnabled { get; set; }

        public int Layer { get; set; }

        public TorqueComponentContainer Components { get; private set; }

        public T2DPhysicsComponent Physics { get; private set; } = new T2DPhysicsComponent();

        internal T2DSceneObject MountedTo;

        /// <summary>
        /// Only stores the mountee: linkPoint and ownedByMount are ignored, and nothing moves the
        /// object with its mount, whereas in Torque a mounted object follows its mount's link
        /// point.
        /// </summary>
        public void Mount(T2DSceneObject mountee, string linkPoint, bool ownedByMount) { MountedTo = mountee; }

        public void Dismount() { MountedTo = null; }

        internal override void CopyParts(TorqueObject copy)
        {
            T2DSceneObject sceneCopy = (T2DSceneObject)copy;
            sceneCopy.MountedTo = null;
            sceneCopy.Physics = new T2DPhysicsComponent { Velocity = Physics.Velocity };
            sceneCopy.Components = new TorqueComponentContainer(sceneCopy);
            foreach (TorqueComponent component in Components.Items)
            {
                TorqueComponent componentCopy = (TorqueComponent)Activator.CreateInstance(component.GetType());
                component.CopyTo(componentCopy);
                sceneCopy.Components.Add(componentCopy);
            }
        }

        internal override void OnDeleted()
        {
            foreach (TorqueComponent component in Components.Items)
                component.Unregister();
            foreach (T2DSceneObject mounted in TorqueObjectDatabase.Instance.Live().OfType<T2DSceneObject>())
                if (ReferenceEquals(mounted.MountedTo, this))
                    mounted.MountedTo = null;
        }
    }

    public class T2DStaticSprite : T2DSceneObject
    {
        public RenderMaterial Material { get; set; }

        public int MaterialRegionIndex { get; set; }
    }

    public class T2DAnimatedSprite : T2DStaticSprite
    {
        private bool _finished;
        private bool _removeOnFinished;

        public T2DAnimationData AnimationData { get; set; } = new T2DAnimationData();

        public uint CurrentFrame { get; private set; }

        public bool AnimationPaused { get; private set; }

        /// <summary>When set, the sprite is deleted once its animation has finished.</summary>
        public bool RemoveOnFinished
        {
            get { return _removeOnFinished; }
            set { _removeOnFinished = value; if (value && _finished) MarkForDelete = true; }
        }

        public void PlayAnimation()
        {
            AnimationPaused = false;
            _finished = true;
            if (_removeOnFinished)
                MarkForDelete = true;
        }

        public void PauseAnimation() { AnimationPaused = true; }

        public void SetAnimationFrame(uint frame)
        {
            CurrentFrame = frame;
            _finished = false;
        }
    }

    /// <summary>With no renderer there are no particles to start or stop.</summary>
    public class T2DParticleEffect : T2DAnimatedSprite
    {
        public void PlayEffect(bool resetEffect) { }

        public void StopEffect(bool waitForParticles) { }
    }

    public class T2DAnimationData : TorqueObject { }

    public class T2DSceneCamera : TorqueObject
    {
        public Vector2 Extent { get; set; }
    }

    public static class T2DVectorUtil
    {
        /// <summary>The on-screen angle of a stick direction (y up), in degrees clockwise from up, 0..360.</summary>
        public static float AngleFromInput(Vector2 input)
        {
            float angle = MathHelper.ToDegrees((float)Math.Atan2(input.X, input.Y));
            return angle < 0f ? angle + 360f : angle;
        }

        /// <summary>The unit vector of an angle in world space, where y points down.</summary>
        public static Vector2 VectorFromAngle(float angle)
        {
            float radians = MathHelper.ToRadians(angle);
            return new Vector2((float)Math.Sin(radians), -(float)Math.Cos(radians));
        }
    }
}

namespace GarageGames.Torque.LevelSupport { internal class Namespace { } }

namespace GarageGames.Torque.SceneGraph { internal class Namespace { } }

namespace GarageGames.Torque.RenderManager { internal class Namespace { } }

namespace GarageGames.Torque.Fx { internal class Namespace { } }
