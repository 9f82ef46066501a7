/*
 * Keeps a Torque component on a 2D scene object that acts as a moving bubble until it joins the
 * grid, and does nothing on ticks while GridBubble is true. On each tick it measures its distance
 * to every object in Grid.Bubbles and reports the first one within 41 units to
 * Grid.BubbleCollided. It removes itself once it crosses the play-field bounds. After Grid.TimeOut
 * gameplay ticks it stops, switches to a color-specific explosion animation and removes itself
 * when that finishes. Ticking starts only when AllowCollision is called, and ProcessTick relies on
 * the owner reference that _OnRegister caches. Both exit paths detach, park and stop the named
 * dust particle effects for the bubble's color, then schedule Grid.BubbleGone after a delay of 35.
 */
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.XNA;
using GarageGames.Torque.T2D;
using GarageGames.Torque.LevelSupport;
using GarageGames.Torque.Sim;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using EngineAnimationInfo = GarageGames.Torque.T2D.T2DAnimationData;
 
namespace StarterGame2D
{
    /// <summary>
    /// The schema attribute lets level XML create this component and set its public properties.
    /// </summary>
    [TorqueXmlSchemaType]
    public class Bubble : TorqueComponent, ITickObject
    {
        /// <summary>
        /// Returns null from the as-cast if the owner is not a T2DSceneObject, though _OnRegister
        /// refuses such owners.
        /// </summary>
        public T2DSceneObject SceneObject
        {
            get { return this.Owner as T2DSceneObject; }
        }
        /// <summary>
        /// Chooses which dust effects are stopped and which explosion animation plays; it is the
        /// only value CopyTo carries to a copy.
        /// </summary>
        private Properties.BubbleColor color;
        /// <summary>
        /// Exposed to the schema as an integer, so level data gives the underlying BubbleColor
        /// number, for example 1 for Red and 15 for Bomb.
        /// </summary>
        [TorqueXmlSchemaType(TorqueSchemaDataType.Integer)]
        public Properties.BubbleColor Color
        {
            get { return color; }
            set { color = value; }
        }
        /// <summary>
        /// When true, ProcessTick skips all its work, so a grid bubble neither collides, leaves
        /// bounds nor times out.
        /// </summary>
        private bool gridBubble;
        public bool GridBubble
        {
            get { return gridBubble; }
            set { gridBubble = value; }
        }
        /// <summary>
        /// Grid column and row are plain stored values; CopyTo does not copy them, so a copied
        /// bubble starts at 0, 0.
        /// </summary>
        private int gridLocationX;
        public int GridLocationX
        {
            get { return gridLocationX; }
            set { gridLocationX = value; }
        }
        private int gridLocationY;
        public int GridLocationY
        {
            get { return gridLocationY; }
            set { gridLocationY = value; }
        }
        /// <summary>
        /// Latches the timeout branch so the explosion and its cleanup run once, even though Count
        /// keeps rising afterwards.
        /// </summary>
        private bool first = true;
        /// <summary>
        /// Set in _OnRegister; ProcessTick reads it outside the try block, so the component must be
        /// registered before it ticks.
        /// </summary>
        private T2DSceneObject thisBubble;
        /// <summary>
        /// Gameplay ticks counted since ticking began, compared against Grid.TimeOut.
        /// </summary>
        private int Count;
        /// <summary>
        /// process updates that should occur on each tick of processing
        /// </summary>
        /// <param name="move"></param>
        public virtual void ProcessTick(Move move, float dt)
        {
                // Every step of the tick, including the timeout count, applies only to free
                // bubbles.
                if (!gridBubble)
                {
                        // Any exception from the scan or from Grid.BubbleCollided is swallowed, so
                        // the bounds and timeout checks below still run this tick.
                        try
                        {
                            // Ensures Grid.BubbleCollided is called at most once per tick; the
                            // loop still visits the remaining bubbles but skips the test.
                            bool collided = false;
                            foreach (T2DSceneObject obj in Grid.Bubbles)
                            {
                                if (!collided)
                                {
                                    // Straight-line center distance, inclusive at 41. Offsets of
                                    // (30, 27) give sqrt(900 + 729) ≈ 40.36, which is a hit.
                                    // Offsets of (30, 28) give sqrt(1684) ≈ 41.04, which is a
                                    // miss.
                                    if (System.Math.Sqrt(((thisBubble.Position.X - obj.Position.X) * (thisBubble.Position.X - obj.Position.X)) + ((thisBubble.Position.Y - obj.Position.Y) * (thisBubble.Position.Y - obj.Position.Y))) <= 41)
                                    {
                                        collided = true;
                                        // Passes the owner, which is the same object cached in
                                        // thisBubble at registration.
                                        Grid.BubbleCollided(this.Owner as T2DSceneObject);
                                    }
                                } 
                            }
                        }
                        catch
                        {
                        }
                    // Bounds are inclusive: a bubble at X = 630 or Y = -500 is already out. All
                    // four edges are checked every tick whether or not a collision was found
                    // above.
                    if (thisBubble.Position.Y <= -500 || thisBubble.Position.Y >= 500 || thisBubble.Position.X <= -630 || thisBubble.Position.X >= 630)
                    {
                        // For each color that has a case, the matching named dust effect is
                        // detached, moved to (1500, 50) and stopped. None, Clear, Rainbow, Solid
                        // and Permanent have no case and touch no effect.
                        switch (color)
                        {
                            case Properties.BubbleColor.Red:
                                // Dismounting before the move means the effect no longer follows
                                // the bubble, so the new position sticks.
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("RedDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Blue:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlueDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlueDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("BlueDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Green:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("GreenDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("GreenDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("GreenDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Yellow:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YellowDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YellowDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("YellowDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Purple:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PurpleDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PurpleDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("PurpleDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Orange:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OrangeDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OrangeDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("OrangeDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Teal:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TealDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TealDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("TealDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Fuschia:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("FuschiaDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("FuschiaDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("FuschiaDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Black:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("BlackDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.White:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("WhiteDust").StopEffect(false);
                                break;
                            // A bomb cleans up three effects: red, black and white dust.
                            case Properties.BubbleColor.Bomb:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("RedDust").StopEffect(false);
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("BlackDust").StopEffect(false);
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("WhiteDust").StopEffect(false);
                                break;
                        }
                        // Blanking the name means later lookups by this bubble's name no longer
                        // match the object being removed.
                        thisBubble.Name = "";
                        // Stops future ProcessTick calls for this owner; the rest of the current
                        // tick still runs.
                        ProcessList.Instance.RemoveObject(this.Owner);
                        // Lets the engine delete the scene object rather than deleting it inline
                        // mid-tick.
                        thisBubble.MarkForDelete = true;
                        // Grid.BubbleGone runs after a delay of 35 on the engine's real-time
                        // schedule, not immediately.
                        Game.Instance.Engine.RealTimeSchedule.Schedule(35, Grid.BubbleGone);
                    }
                    // Only gameplay ticks count, so time spent in Menu, Pause or other states does
                    // not bring the timeout closer.
                    if (Properties.State == Properties.GameState.Gameplay)
                        Count++;
                    // If Grid.TimeOut is 300, this fires on the 300th gameplay tick. After that,
                    // first is false, so later ticks with Count 301, 302 and so on skip the block.
                    if (Count >= Grid.TimeOut && first)
                    {
                        first = false;
                        // Zeroing velocity holds the bubble in place while the explosion plays.
                        thisBubble.Physics.Velocity = new Vector2(0, 0);
                        // The as-cast yields null unless the owner is a T2DAnimatedSprite; every
                        // line below that uses temp depends on it.
                        T2DAnimatedSprite temp = thisBubble as T2DAnimatedSprite;
                        // Each color with a case gets its own explosion animation, looked up by
                        // name. None, Clear and Rainbow fall to the default red explosion.
                        switch (color)
                        {
                            case Properties.BubbleColor.Red:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("redExplosionAnimation");
                                break;
                            case Properties.BubbleColor.Blue:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("blueExplosionAnimation");
                                break;
                            case Properties.BubbleColor.Green:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("greenExplosionAnimation");
                                break;
                            case Properties.BubbleColor.Yellow:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("yellowExplosionAnimation");
                                break;
                            case Properties.BubbleColor.Purple:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("purpleExplosionAnimation");
                                break;
                            case Properties.BubbleColor.Orange:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("orangeExplosionAnimation");
                                break;
                            case Properties.BubbleColor.Teal:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("tealExplosionAnimation");
                                break;
                            case Properties.BubbleColor.Fuschia:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("fuschiaExplosionAnimation");
                                break;
                            case Properties.BubbleColor.Black:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("blackExplosionAnimation");
                                break;
                            case Properties.BubbleColor.White:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("whiteExplosionAnimation");
                                break;
                            case Properties.BubbleColor.Solid:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("solidExplosionAnimation");
                                break;
                            case Properties.BubbleColor.Permanent:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("permanentExplosionAnimation");
                                break;
                            case Properties.BubbleColor.Bomb:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("bombExplosionAnimation");
                                break;
                            default:
                                temp.AnimationData = TorqueObjectDatabase.Instance.FindObject<EngineAnimationInfo>("redExplosionAnimation");
                                break;
                        }
                        // Turning collisions off keeps the exploding bubble from interacting
                        // physically during its animation.
                        thisBubble.CollisionsEnabled = false;
                        // Removal here happens when the animation ends instead of through
                        // MarkForDelete. The tick callback stays registered until then, and first
                        // prevents a repeat.
                        temp.RemoveOnFinished = true;
                        temp.PlayAnimation();

                        // Performs the same dust cleanup as the out-of-bounds path, with the same
                        // color cases, including the three effects for a bomb.
                        switch (color)
                        {
                            case Properties.BubbleColor.Red:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("RedDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Blue:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlueDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlueDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("BlueDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Green:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("GreenDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("GreenDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("GreenDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Yellow:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YellowDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YellowDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("YellowDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Purple:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PurpleDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PurpleDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("PurpleDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Orange:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OrangeDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OrangeDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("OrangeDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Teal:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TealDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TealDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("TealDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Fuschia:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("FuschiaDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("FuschiaDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("FuschiaDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Black:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("BlackDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.White:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("WhiteDust").StopEffect(false);
                                break;
                            case Properties.BubbleColor.Bomb:
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("RedDust").StopEffect(false);
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("BlackDust").StopEffect(false);
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteDust").Dismount();
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteDust").Position = new Vector2(1500, 50);
                                TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("WhiteDust").StopEffect(false);
                                break;
                        }
                        // The name is cleared and BubbleGone is scheduled just as in the
                        // out-of-bounds branch, so Grid gets the same notification for both
                        // endings.
                        thisBubble.Name = "";
                        Game.Instance.Engine.RealTimeSchedule.Schedule(35, Grid.BubbleGone);
                    }
                }
        }
        /// <summary>
        /// Euclidean distance returned as a float. For example, (3, 4) and (0, 0) give sqrt(9 + 16)
        /// = 5.
        /// </summary>
        private float Distance(Vector2 v1, Vector2 v2)
        {
            Vector2 s;
            s.X = v1.X - v2.X;
            s.Y = v1.Y - v2.Y;
            return (float)(System.Math.Sqrt((double)(s.X * s.X + s.Y * s.Y)));
        }
        /// <summary>
        /// Interpolate between ticks for smooth updating of rendering.  The
        /// first argument is used to determine the amount to interpolate (where
        /// k=0 means the object should be at the position at the last tick,
        /// k=1 means the object should be at the position at the next tick, and
        /// k=0.5 means the object should be at a position half way between the
        /// ticks.
        /// </summary>
        /// <param name="k"></param>
        public virtual void InterpolateTick(float k)
        {
        }

        /// <summary>
        /// Overrided to handle copying values specific to this component type.
        /// </summary>
        /// <param name="obj">Object receiving the copied data.</param>
        public override void CopyTo(TorqueComponent obj)
        {
            // The base class copies the generic component state before the bubble-specific value
            // is set.
            base.CopyTo(obj);

            // The direct cast throws if obj is not a Bubble. Only color is carried over;
            // gridBubble, the grid location, Count and first keep the target's own values.
            Bubble bubble = (Bubble)obj;
            bubble.Color = color;
        }


        /// <summary>
        /// Registration alone does not start ticking. Until this adds the tick callback,
        /// ProcessTick never runs, so the bubble neither collides, leaves bounds nor times out.
        /// </summary>
        public void AllowCollision()
        {
            ProcessList.Instance.AddTickCallback(Owner, this);
        }

        /// <summary>
        /// Registration fails for owners that are not T2DSceneObject, since ProcessTick reads
        /// Position, Physics and CollisionsEnabled from the cached scene object.
        /// </summary>
        protected override bool _OnRegister(TorqueObject owner)
        {
            // Make sure we're attached to a T2DSceneObject. We need this for the
            // current interpolation implementation.
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
            {
                // Returning false tells the engine the component could not attach, and thisBubble
                // stays null.
                return false;
            }
            // The owner is cached once here so each tick reads it without casting Owner again.
            thisBubble = owner as T2DSceneObject;
            return true;
        }
        /// <summary>
        /// Both remaining overrides only defer to the base class and add no bubble-specific
        /// registration.
        /// </summary>
        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }
        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }
    }
}
