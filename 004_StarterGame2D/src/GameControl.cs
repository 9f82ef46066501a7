/*
 * Drives the aiming cannon and the bubble swaps from one player's controller input, as a component
 * that only attaches to a T2D scene object. When it registers, it binds the controller's stick,
 * triggers, shoulder buttons and X button, then asks for a callback on every tick. While the game
 * is in the Gameplay state, ProcessTick turns the scene object named "Cannon" toward the stick
 * direction, or nudges it with the triggers or shoulder buttons. XCode, Y and B swap the bubble
 * named "ShootBubble" with a reserve bubble, exchanging the scene objects' positions, layers and
 * names together with the matching colour fields.
 */
using System;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Core;
using Microsoft.Xna.Framework.Graphics;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Util;
using GarageGames.Torque.Materials;
using GarageGames.Torque.XNA;
using ValreFen;
using PlayerManager = GarageGames.Torque.Sim.PlayerManager;

namespace StarterGame2D
{
    /// <summary>
    /// Defines a custom component.
    /// </summary>
    /// <remarks>
    /// <para>
    /// TorqueXmlSchemaTypeAttribute Notes:
    /// The TorqueXmlSchemaType attribute is necessary if you wish to save your custom component to a dml file. It will show up in the TGE GUI level editor.
    /// Contrary to the documentation, you should not set the name parameter. If you don't set the name, the class name will be inserted in the correct manner.
    /// Setting the name might cause issues, and is likely to be removed from future versions.
    /// If you are setting the name to “none” because you didn't want a namespace associated with the class name, you might not want to set the schema to "none" either.
    /// Language based methods of avoiding the use of namespaces are often preferred rather than changing this default.
    /// </para>
    /// <para>
    /// TGE Notes:
    /// If you don't follow this pattern, TGE might not properly recognize your custom component.
    /// </para>
    /// </remarks>
    [TorqueXmlSchemaType]
    public class GameControl : TorqueComponent, ITickObject
    {
        #region Properties
        /// <summary>
        /// Stick input counts as aiming when either axis reaches 0.35 in either direction; below
        /// that, ProcessTick falls back to the triggers and buttons.
        /// </summary>
        private float StickDeadZone = .35f;
        private float TriggerDeadZone = .35f;
        /// <summary>
        /// While false, ProcessTick ignores all input and counts AMT up to AllowMoveTime, then sets
        /// this back to true.
        /// </summary>
        public bool AllowMove = true;
        /// <summary>
        /// Measured in ticks: AMT climbs from 0 to 20 over 20 ticks, and on the 21st tick AllowMove
        /// becomes true again and AMT resets to 0.
        /// </summary>
        private int AllowMoveTime = 20;
        #endregion

        #region
        /// <summary>
        /// These colours track the scene objects of the same names, so any code that moves those
        /// objects must keep these fields in step.
        /// </summary>
        public Properties.BubbleColor ShootBubble;
        public Properties.BubbleColor NextBubble;
        public Properties.BubbleColor XBubble;
        public Properties.BubbleColor YBubble;
        public Properties.BubbleColor BBubble;

        public bool BubbleShot;
        /// <summary>
        /// Set and cleared within a single swap call; Moving is set by RotateSpeed and cleared when
        /// no trigger, button or stick is held.
        /// </summary>
        public bool SwitchingBubble;
        public bool Moving;
        #endregion

        #region Accessors

        /// <summary>
        /// Returns the owner as a T2D scene object. May be null if the owner isn't
        /// a T2DSceneObject.
        /// </summary>
        public T2DSceneObject SceneObject
        {
            get { return (Owner as T2DSceneObject); }
        }
        #endregion
        
        #region Methods

        #region ITickObject Methods
        /// <summary>
        /// Works on the "Cannon" object found by name on every tick, so that object must exist in
        /// the scene whenever the game is in Gameplay with input allowed.
        /// </summary>
        public virtual void ProcessTick(Move move, float dt)
        {
            if (Properties.State == Properties.GameState.Gameplay)
            {
                if (move != null && AllowMove == true)
                {
                    // The stick is index 0 because SetupInput binds both left-stick axes to stick
                    // 0.
                    if (move.Sticks[0].X >= StickDeadZone || move.Sticks[0].X <= -StickDeadZone || move.Sticks[0].Y >= StickDeadZone || move.Sticks[0].Y <= -StickDeadZone)
                    {
                        // Both angles are rounded to whole degrees, so the five-degree threshold
                        // in RotateSpeed compares whole numbers.
                        float newRotation = (float)Math.Round(T2DVectorUtil.AngleFromInput(new Microsoft.Xna.Framework.Vector2(move.Sticks[0].X, move.Sticks[0].Y)));
                        bool clockWise = false;
                        float currentRotation = (float)Math.Round(TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation);
                        int rotationSpeed = 1;

                        // An angle of 360 is read as 0, so the half-turn comparisons below work on
                        // a 0 to 359 range.
                        if (newRotation >= 360)
                            newRotation = 0;
                        if (currentRotation >= 360)
                            currentRotation = 0;

                        // Picks the shorter way round. With current 350 and target 10, 350 > 190,
                        // so RotateSpeed(370, 350) gives 5 and the rotation rises to 355. With
                        // current 100 and target 50, 100 is not above 230, so the rotation falls
                        // by 5.
                        if (currentRotation > newRotation)
                        {
                            if (currentRotation > newRotation + 180)
                            {
                                clockWise = true;
                                rotationSpeed = RotateSpeed(newRotation + 360, currentRotation);
                            }
                            else
                            {
                                clockWise = false;
                                rotationSpeed = RotateSpeed(currentRotation, newRotation);
                            }
                        }
                        else if (newRotation > currentRotation + 180)
                        {
                            clockWise = false;
                            rotationSpeed = RotateSpeed(currentRotation + 360, newRotation);
                        }
                        else
                        {
                            clockWise = true;
                            rotationSpeed = RotateSpeed(newRotation, currentRotation);
                        }

                        // A zero speed means the gap is under five degrees. Snapping straight to
                        // the target then stops the cannon from overshooting back and forth. With
                        // current 10 and target 10, the gap is 0, so the rotation is set to 10.
                        if (rotationSpeed != 0)
                        {
                            if (clockWise == true)
                            {
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation += rotationSpeed;
                            }
                            else
                            {
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation -= rotationSpeed;
                            }
                        }
                        else
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation = newRotation;
                        }
                    }
                    else
                    {
                        // The left trigger wins over the right trigger, which wins over the
                        // buttons. A trigger value of 1.0 turns the cannon by 5 degrees per tick,
                        // and values below 0.15 are ignored.
                        if (move.Levers[1].Value >= 0.15f)
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation -= (move.Levers[1].Value * 5f);
                        }
                        else if (move.Levers[2].Value >= 0.15f)
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation += (move.Levers[2].Value * 5f);
                        }
                        else if (move.Buttons[3].Pushed)
                        {
                            // The button flag makes each press turn the cannon one degree only
                            // once. Holding the button does nothing more until every trigger and
                            // button is released.
                            if (!button)
                            {
                                button = true;
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation -= 1f;
                            }
                        }
                        else if (move.Buttons[4].Pushed)
                        {
                            if (!button)
                            {
                                button = true;
                                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon").Rotation += 1f;
                            }
                        }
                        else
                        {
                            // This branch is the only place that clears the button latch. While
                            // the stick is held, the latch stays as it was.
                            Moving = false;
                            button = false;
                        }
                    }
                }

                // Runs in Gameplay even when there is no move, so the cooldown keeps counting
                // without input.
                if (!AllowMove)
                {
                    if (AMT < AllowMoveTime)
                    {
                        AMT++;
                    }
                    else
                    {
                        AllowMove = true;
                        AMT = 0;
                    }
                }
            }
        }

        int AMT = 0;

        bool button;

        /// <summary>
        /// The bindings must match the indices ProcessTick reads: stick 0 for the left stick,
        /// levers 1 and 2 for the triggers, and buttons 3 and 4 for the shoulder buttons.
        /// </summary>
        public void SetupInput()
        {
            // Get the local player
            PlayerManager.Instance.GetPlayer(FBEngine.playerManager.OnlyPlayer).ControlObject = Owner;

            // Bind our inputs
            InputMap im = PlayerManager.Instance.GetPlayer(FBEngine.playerManager.OnlyPlayer).InputMap;


            im.BindMove(FBEngine.playerManager.OnlyPlayer, (int)GlobalInputActions.LeftStickX, MoveMapTypes.StickAnalogHorizontal, 0);
            im.BindMove(FBEngine.playerManager.OnlyPlayer, (int)GlobalInputActions.LeftStickY, MoveMapTypes.StickAnalogVertical, 0);
            im.BindMove(FBEngine.playerManager.OnlyPlayer, (int)GlobalInputActions.LeftTrigger, MoveMapTypes.LeverAnalog, 1);
            im.BindMove(FBEngine.playerManager.OnlyPlayer, (int)GlobalInputActions.RightTrigger, MoveMapTypes.LeverAnalog, 2);

            im.BindMove(FBEngine.playerManager.OnlyPlayer, (int)GlobalInputActions.LeftButton, MoveMapTypes.Button, 3);
            im.BindMove(FBEngine.playerManager.OnlyPlayer, (int)GlobalInputActions.RightButton, MoveMapTypes.Button, 4);

            // The X button is bound as a command, so XCode runs when the button fires rather than
            // being polled in ProcessTick.
            im.BindCommand(FBEngine.playerManager.OnlyPlayer, (int)GlobalInputActions.XButton, null, XCode);
        }

        public virtual void InterpolateTick(float k)
        {
        }

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// Returns a fixed step rather than one that grows with distance. A gap of 20 gives 5, and
        /// a gap of 4 gives 0 and marks the cannon as not moving. Callers pass the larger angle
        /// first so the difference is not negative.
        /// </summary>
        private int RotateSpeed(float angle1, float angle2)
        {
            float difference = angle1 - angle2;

            if (difference < 5)
            {
                Moving = false;
                return 0;
            }
            else
            {
                Moving = true;
                return (int)5;
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Rejects any owner that is not a T2DSceneObject, so SetupInput and the tick callback are
        /// only set up for a valid owner.
        /// </summary>
        protected override bool _OnRegister(TorqueObject owner)
        {
            if (base._OnRegister(owner) == false)
                return false;

            // This component only supports attaching to T2DSceneObjects
            if ((owner is T2DSceneObject) == false)
                return false;

            SetupInput();

            // Register the object for process ticks.
            ProcessList.Instance.AddTickCallback(Owner, this);

            return true;
        }

        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
            
            // You can register this object for the various interfaces it supports.
            // See BaseRenderComponent or BaseControlComponent for examples.
        }

        #endregion

        /// <summary>
        /// The swap only runs during Gameplay and when no other swap is marked in progress.
        /// </summary>
        private void XCode()
        {
            if (Properties.State == Properties.GameState.Gameplay)
                if (!SwitchingBubble)
                {
                    SwitchingBubble = true;
                    T2DSceneObject Shoot = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShootBubble");
                    T2DSceneObject X = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("XBubble");

                    Vector2 pos1 = Shoot.Position;
                    Vector2 pos2 = X.Position;

                    // The positions are read into locals first, so that both objects can trade
                    // places.
                    Shoot.Position = pos2;
                    X.Position = pos1;

                    Properties.BubbleColor Temp = ShootBubble;
                    Properties.BubbleColor TempX = XBubble;

                    ShootBubble = TempX;
                    XBubble = Temp;

                    // After the swap, the old shooter moves into the reserve slot on layer 10, and
                    // the object now in the shooting slot sits on layer 16.
                    Shoot.Layer = 10;
                    X.Layer = 16;

                    // The names are swapped last, so that the next lookup of "ShootBubble" by any
                    // code finds the object now sitting in the shooting position.
                    Shoot.Name = "XBubble";
                    X.Name = "ShootBubble";
                    SwitchingBubble = false;
                    Game.Instance.se.Select();
                }
        }

        /// <summary>
        /// Does the same swap as XCode, with the object named "YBubble" and the YBubble colour. It
        /// sets the layers before swapping the colours, which does not change the result.
        /// </summary>
        public void Y()
        {
            if (Properties.State == Properties.GameState.Gameplay)
                if (!SwitchingBubble)
                {
                    SwitchingBubble = true;
                    T2DSceneObject Shoot = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShootBubble");
                    T2DSceneObject Y = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YBubble");

                    Vector2 pos1 = Shoot.Position;
                    Vector2 pos2 = Y.Position;

                    Shoot.Position = pos2;
                    Y.Position = pos1;

                    Shoot.Layer = 10;
                    Y.Layer = 16;

                    Properties.BubbleColor Temp = ShootBubble;
                    Properties.BubbleColor TempY = YBubble;

                    ShootBubble = TempY;
                    YBubble = Temp;

                    Shoot.Name = "YBubble";
                    Y.Name = "ShootBubble";
                    SwitchingBubble = false;
                    Game.Instance.se.Select();
                }
        }

        /// <summary>
        /// Does the same swap as XCode, with the object named "BBubble" and the BBubble colour.
        /// </summary>
        public void B()
        {
            if (Properties.State == Properties.GameState.Gameplay)
                if (!SwitchingBubble)
                {
                    SwitchingBubble = true;
                    T2DSceneObject Shoot = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ShootBubble");
                    T2DSceneObject B = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BBubble");

                    Vector2 pos1 = Shoot.Position;
                    Vector2 pos2 = B.Position;

                    Shoot.Position = pos2;
                    B.Position = pos1;

                    Properties.BubbleColor Temp = ShootBubble;
                    Properties.BubbleColor TempB = BBubble;

                    ShootBubble = TempB;
                    BBubble = Temp;

                    Shoot.Layer = 10;
                    B.Layer = 16;

                    Shoot.Name = "BBubble";
                    B.Name = "ShootBubble";
                    SwitchingBubble = false;
                    Game.Instance.se.Select();
                }
        }

        #endregion
    }
}
