using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;

namespace StarterGame2D
{
    /// <summary>
    /// Turns the left stick toward the object named "Cannon", stepping at most 4 degrees per tick.
    /// </summary>
    [TorqueXmlSchemaType]
    public class MenuControl : TorqueComponent, ITickObject
    {
        /// <summary>
        /// Strongly typed reference to the owner object
        /// </summary>
        public T2DSceneObject SceneObject
        {
            get { return this.Owner as T2DSceneObject; }
        }

        /// <summary>
        /// Stick values must reach 0.35 in magnitude on either axis before the cannon turns.
        /// </summary>
        public float StickDeadZone = 0.35f;
        public float TriggerDeadZone = 0.35f;

        /// <summary>
        /// True while the stick is outside the dead zone; set false as soon as it returns inside.
        /// </summary>
        public bool Moving = false;
        /// <summary>
        /// process updates that should occur on each tick of processing
        /// </summary>
        /// <param name="move"></param>
        public virtual void ProcessTick(Move move, float dt)
        {
            if (move != null)
            {
                if (move.Sticks[0].X >= StickDeadZone || move.Sticks[0].X <= -StickDeadZone || move.Sticks[0].Y >= StickDeadZone || move.Sticks[0].Y <= -StickDeadZone)
                {
                    Moving = true;
                    // Both the target angle and the cannon's rotation are rounded to whole
                    // degrees, and 360 is folded to 0, so they compare on the same 0 to 359 scale.
                    float Angle = (float)Math.Round(T2DVectorUtil.AngleFromInput(new Vector2(move.Sticks[0].X,move.Sticks[0].Y)));
                    bool oneWay = false;
                    float x = (float)Math.Round(TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation);
                    int Rotation = 1;
                    if(Angle >= 360)
                        Angle = 0;
                    if(x >= 360)
                        x = 0;
                    // The four branches pick the shorter way round the circle. For example, with
                    // the cannon at 350 and the stick at 10, 350 > 10 + 180, so 10 + 360 = 370 is
                    // compared with 350 and the cannon turns upward toward 370.
                    if (x > Angle)
                    {
                        if (x > Angle + 180)
                        {
                            oneWay = true;
                            Rotation = RotateSpeed(Angle + 360, x);
                            
                        }
                        else
                        {
                            oneWay = false;
                            Rotation = RotateSpeed(x, Angle);
                            
                        }
                    }
                    else
                    {
                        if (Angle > x + 180)
                        {
                            oneWay = false;
                            Rotation = RotateSpeed(x + 360, Angle);
                            
                        }
                        else
                        {
                            oneWay = true;
                            Rotation = RotateSpeed(Angle, x);

                        }
                    }
                    // A zero step means the gap is under 4 degrees, so the cannon is set to its
                    // rounded angle rather than moved.
                    if (Rotation != 0)
                    {
                        if (oneWay)
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation += Rotation;
                        }
                        else
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation -= Rotation;
                        }
                    
                    }
                    else
                    {
                        // This only writes back the rounded rotation, so a gap of 1 to 3 degrees
                        // to the stick angle is left as it is.
                        TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation = x;
                    }
                }
                else
                {
                    Moving = false;
                } 
            }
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
            base.CopyTo(obj);
        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            // Make sure we're attached to a T2DSceneObject. We need this for the
            // current interpolation implementation.
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
            {
                return false;
            }

            // Input has to be bound before the tick callback is added so the first ProcessTick
            // already receives stick values.
            SetupInput();

            ProcessList.Instance.AddTickCallback(this.Owner, this);

            return true;
        }
        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }
        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }
        private void SetupInput()
        {
            PlayerManager.Player playerObj = PlayerManager.Instance.GetPlayer(ValreFen.FBEngine.playerManager.OnlyPlayer);
            playerObj.ControlObject = this.Owner;

            InputMap inputMap = playerObj.InputMap;

            // Binds the first analog stick's two axes to Sticks[0], the triggers to slots 1 and 2,
            // and two buttons to slots 3 and 4, all for the single player.
            inputMap.BindMove(ValreFen.FBEngine.playerManager.OnlyPlayer, 16384, MoveMapTypes.StickAnalogHorizontal, 0);
            inputMap.BindMove(ValreFen.FBEngine.playerManager.OnlyPlayer, 32768, MoveMapTypes.StickAnalogVertical, 0);

            inputMap.BindMove(ValreFen.FBEngine.playerManager.OnlyPlayer, 67108864, MoveMapTypes.TriggerAnalog, 1);
            inputMap.BindMove(ValreFen.FBEngine.playerManager.OnlyPlayer, 134217728, MoveMapTypes.TriggerAnalog, 2);

            inputMap.BindMove(ValreFen.FBEngine.playerManager.OnlyPlayer, 256, MoveMapTypes.Button, 3);
            inputMap.BindMove(ValreFen.FBEngine.playerManager.OnlyPlayer, 512, MoveMapTypes.Button, 4);
        }

        /// <summary>
        /// Returns a fixed step of 4 when angle1 leads angle2 by at least 4 degrees, and 0
        /// otherwise; callers order the arguments so the difference is positive.
        /// </summary>
        private int RotateSpeed(float angle1, float angle2)
        {
            float difference;
            difference = angle1 - angle2;
            if (difference >= 4)
                return 4;
            else
                return 0;
        }
    }
}
