/*
 * Decides when the player may fire or let time pass, and settles a shot bubble that hits the grid.
 * AllowFire and AllowTime both require the gameplay state and no scene object named ShotBubble;
 * AllowFire also needs the Cannon's GameControl to be still. BubbleCollided snaps the bubble into
 * the GridProperties cell found from its position, adds it to Bubbles and parks the dust effect
 * for its color. It then calls CheckExplosion and reads ExplodeList: three or more entries run
 * Explode, add score and lower the ComboGauge frame, while fewer raise the frame, or lower it for
 * a bomb. GridProperties, Bubbles, ExplodeList, ColorToExplode and Properties.Score are shared
 * state.
 */
using EasyStorage;
using System.Xml.Serialization;

namespace StarterGame2D
{
    public static partial class Grid
    {
        /// <summary>
        /// Returns true only when every gate passes: gameplay state, no ShotBubble in the object
        /// database, and the Cannon's GameControl not moving. Each failed check returns false at
        /// once, so a later check never runs once an earlier one fails.
        /// </summary>
        public static bool AllowFire()
        {
            // Any exception counts as "not allowed". For example, if no Cannon object exists,
            // FindObject gives null and reading its Components throws. A missing GameControl
            // component fails the same way, so a broken scene makes this return false instead of
            // crashing.
            try
            {
                if (Properties.State == Properties.GameState.Gameplay)
                {
                    // FindObject returns null when no object has this name. While a ShotBubble
                    // exists, firing stays blocked, so only one shot can be in flight.
                    // BubbleCollided clears the landed bubble's name, which lets this lookup fail
                    // again.
                    if (GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("ShotBubble") == null)
                    {
                        // The cannon must be standing still. Moving is read from the GameControl
                        // component on the Cannon object.
                        if (GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("Cannon").Components.FindComponent<GameControl>().Moving == false)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same gates as AllowFire but without the cannon movement check. This returns true during
        /// gameplay whenever no ShotBubble is present, even while the cannon turns.
        /// </summary>
        public static bool AllowTime()
        {
            // As in AllowFire, any exception inside the lookups gives false.
            try
            {
                if (Properties.State == Properties.GameState.Gameplay)
                {
                    if (GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("ShotBubble") == null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Settles a moving bubble into the grid after a collision. It stops the bubble, records it
        /// in the grid and decides between a match explosion and a miss. The outcome changes the
        /// score, the ComboGauge frame and whether BubbleGoneCollided is scheduled.
        /// </summary>
        public static void BubbleCollided(GarageGames.Torque.T2D.T2DSceneObject bubbleThatCollided)
        {
            // FindBubblePosition turns the bubble's world position into grid indices. Those
            // indices address GridProperties and are also stored on the Bubble component below.
            GridVertex vertex = FindBubblePosition(bubbleThatCollided.Position);
            // Everything below runs only for a cell flagged Real. If the cell is not Real, this
            // method changes nothing about the bubble.
            if (GridProperties[vertex.x, vertex.y].Real == true)
            {
                // The cell takes the bubble's color and its scene object, so CheckExplosion and
                // later grid code can read them from GridProperties.
                GridProperties[vertex.x, vertex.y].Color = bubbleThatCollided.Components.FindComponent<Bubble>().Color;
                GridProperties[vertex.x, vertex.y].Draw = bubbleThatCollided;

                // Velocity is zeroed before the bubble is snapped to the cell position, so physics
                // does not carry it off the grid slot.
                bubbleThatCollided.Physics.Velocity = new Microsoft.Xna.Framework.Vector2(0f, 0f);
                bubbleThatCollided.Position = GridProperties[vertex.x, vertex.y].Position;

                // The Bubble component keeps its own grid cell, which links the scene object back
                // to its GridProperties entry.
                bubbleThatCollided.Components.FindComponent<Bubble>().GridBubble = true;
                bubbleThatCollided.Components.FindComponent<Bubble>().GridLocationX = vertex.x;
                bubbleThatCollided.Components.FindComponent<Bubble>().GridLocationY = vertex.y;

                Bubbles.Add(bubbleThatCollided);

                // With collisions off, the settled bubble takes no further part in collision
                // handling.
                bubbleThatCollided.CollisionsEnabled = false;

                // The bomb flag is needed later in the miss branch, where a bomb lowers the gauge
                // and adds 10 points instead of raising it.
                bool bomb = false;

                if (bubbleThatCollided.Components.FindComponent<Bubble>().Color == Properties.BubbleColor.Bomb)
                {
                    bomb = true;
                }

                // Clearing the name drops the bubble out of name lookups. AllowFire and AllowTime
                // look for an object named ShotBubble, so they can pass again.
                bubbleThatCollided.Name = "";
                // Each color dismounts its dust particle effect, moves it to a parking point and
                // stops it. The x position steps by 50 per color from Red at 1500 to White at
                // 1950, for example Teal at 1800, always at y 50. A bomb parks the red, black and
                // white effects. A color with no case leaves the effects alone.
                switch (bubbleThatCollided.Components.FindComponent<Bubble>().Color)
                { 
                    case Properties.BubbleColor.Red:
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("RedDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("RedDust").Position = new Microsoft.Xna.Framework.Vector2(1500, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("RedDust").StopEffect(false);
                        break;
                    case Properties.BubbleColor.Blue:
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("BlueDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("BlueDust").Position = new Microsoft.Xna.Framework.Vector2(1550, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("BlueDust").StopEffect(false);
                        break;
                    case Properties.BubbleColor.Green:
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("GreenDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("GreenDust").Position = new Microsoft.Xna.Framework.Vector2(1600, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("GreenDust").StopEffect(false);
                        break;
                    case Properties.BubbleColor.Yellow:
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("YellowDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("YellowDust").Position = new Microsoft.Xna.Framework.Vector2(1650, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("YellowDust").StopEffect(false);
                        break;
                    case Properties.BubbleColor.Purple:
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("PurpleDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("PurpleDust").Position = new Microsoft.Xna.Framework.Vector2(1700, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("PurpleDust").StopEffect(false);
                        break;
                    case Properties.BubbleColor.Orange:
                         GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("OrangeDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("OrangeDust").Position = new Microsoft.Xna.Framework.Vector2(1750, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("OrangeDust").StopEffect(false);
                        break;
                    case Properties.BubbleColor.Teal:
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("TealDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("TealDust").Position = new Microsoft.Xna.Framework.Vector2(1800, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("TealDust").StopEffect(false);
                        break;
                    case Properties.BubbleColor.Fuschia:
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("FuschiaDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("FuschiaDust").Position = new Microsoft.Xna.Framework.Vector2(1850, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("FuschiaDust").StopEffect(false);
                        break;
                    case Properties.BubbleColor.Black:
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("BlackDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("BlackDust").Position = new Microsoft.Xna.Framework.Vector2(1900, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("BlackDust").StopEffect(false);
                        break;
                    case Properties.BubbleColor.White:
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("WhiteDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("WhiteDust").Position = new Microsoft.Xna.Framework.Vector2(1950, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("WhiteDust").StopEffect(false);
                        break;
                    case Properties.BubbleColor.Bomb:
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("RedDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("RedDust").Position = new Microsoft.Xna.Framework.Vector2(1500, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("RedDust").StopEffect(false);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("BlackDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("BlackDust").Position = new Microsoft.Xna.Framework.Vector2(1900, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("BlackDust").StopEffect(false);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("WhiteDust").Dismount();
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DSceneObject>("WhiteDust").Position = new Microsoft.Xna.Framework.Vector2(1950, 50);
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DParticleEffect>("WhiteDust").StopEffect(false);
                        break;
                }

                Game.Instance.se.BubbleCollide();   

                // The landed cell and its indices are the starting point. ExplodeList is read
                // right after this call to decide whether a match happened.
                CheckExplosion(GridProperties[vertex.x, vertex.y],vertex.x,vertex.y);

                // Three or more entries count as a match. Fewer falls through to the miss branch.
                if (ExplodeList.Count >= 3)
                {
                    Explode();

                    // A match lowers the gauge by two frames, clamped at 0. For example, frame 5
                    // becomes 3 and frame 1 becomes 0, so the index never goes negative.
                    if (GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DStaticSprite>("ComboGauge").MaterialRegionIndex >= 2)
                    {
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DStaticSprite>("ComboGauge").MaterialRegionIndex -= 2;
                    }
                    else
                    {
                        GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DStaticSprite>("ComboGauge").MaterialRegionIndex = 0;
                    }

                    // ColorToExplode chooses the scoring. A bomb match adds a flat 10, and any
                    // other color adds whatever Score() returns.
                    if (ColorToExplode != Properties.BubbleColor.Bomb)
                    {
                        Properties.Score += Score();
                    }
                    else
                    {
                        Properties.Score += 10;
                    }

                    // BubbleGoneCollided runs later through the engine's real-time schedule with a
                    // delay of 35, not immediately.
                    Game.Instance.Engine.RealTimeSchedule.Schedule(35, BubbleGoneCollided);
                }
                else
                {
                    // No match. A bomb still scores 10 and lowers the gauge one frame, but never
                    // below 0. This path schedules no BubbleGoneCollided.
                    if (bomb == true)
                    {
                        if (GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DStaticSprite>("ComboGauge").MaterialRegionIndex != 0)
                        {
                            GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DStaticSprite>("ComboGauge").MaterialRegionIndex -= 1;
                        }
                        Properties.Score += 10;
                    }
                    else
                    {
                        // A plain miss raises the gauge one frame, capped at 29. For example, 28
                        // becomes 29, and 29 fails the check and is set to 29 again.
                        if (GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DStaticSprite>("ComboGauge").MaterialRegionIndex <= 28)
                        {
                            GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DStaticSprite>("ComboGauge").MaterialRegionIndex += 1;
                        }
                        else
                        {
                            GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.T2D.T2DStaticSprite>("ComboGauge").MaterialRegionIndex = 29;
                        }
                        // Only the non-bomb miss schedules BubbleGoneCollided here, using the same
                        // delay of 35 as the match branch.
                        Game.Instance.Engine.RealTimeSchedule.Schedule(35, BubbleGoneCollided);
                    }

                }
            }
        }
    }
    
}
