/*
 * Holds one grid cell's state as a value type copied on assignment: the Real flag, a position, a
 * bubble color, the scene object that draws it, and a Checked flag.
 */
using Microsoft.Xna.Framework;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;
using Microsoft.Xna.Framework.Graphics;
using GarageGames.Torque.Util;
using System.Xml.Serialization;

namespace StarterGame2D
{
    public struct GridProperty
    {
        #region Properties
        public bool Real;
        public Vector2 Position;
        public Properties.BubbleColor Color;
        public T2DSceneObject Draw;
        public bool Checked;
        #endregion
    }
}
