/*
 * Keeps the bubble board as a shared static 32 by 32 array of cell records in Grid, each holding a
 * color, a stored position and the sprite drawn there, plus a Bubbles list of placed sprites.
 * CreateEndlessBubble turns a cell's stored color into a live sprite by cloning the matching named
 * template from TorqueObjectDatabase. MoveBubbleIn shifts a bubble one step to a neighboring cell,
 * merging it with whatever already sits there. Both methods keep the cell's Draw, the sprite's
 * Bubble component coordinates and the Bubbles list in step, so code can go from a sprite to its
 * cell and back. Neighbors follow a staggered layout in which the row's parity decides which
 * columns are adjacent.
 */
using System;
using System.Collections.Generic;

using GarageGames.Torque.Core;
using GarageGames.Torque.GameUtil;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.Sim;

using GarageGames.Torque.Core.Xml;
using GarageGames.Torque.Materials;

using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace StarterGame2D
{
    /// <summary>
    /// A mutable pair of grid coordinates: x is the column and y the row, used as indexes into
    /// Grid.GridProperties.
    /// </summary>
    public class GridVertex
    {

        public int x;
        public int y;

        /// <summary>
        /// Leaves both coordinates at zero.
        /// </summary>
        public GridVertex()
        {

        }

        public GridVertex(int X, int Y)
        {
            x = X;
            y = Y;
        }

    }

    public static partial class Grid
    {
        // The list of bubbles already on the screen
        public static List<T2DSceneObject> Bubbles = new List<T2DSceneObject>();
        /// <summary>
        /// Indexed as [x, y], with y as the row whose parity decides the diagonal neighbors; the 32
        /// by 32 size matches GridSize. The methods here set each cell's Color and Draw together.
        /// </summary>
        public static GridProperty[,] GridProperties = new GridProperty[32 , 32];

        private static readonly Vector2 GridOffset = new Vector2(-620, -525);

        // this is used by the explode code
        private static List<GridVertex> ExplodeList = new List<GridVertex>();
        private static Properties.BubbleColor ColorToExplode = Properties.BubbleColor.None;

        // Used when reducing grid in puzzle mode
        public static int MoveInCount = 6;
        public static int MoveIn = 0;

        // The size of our grid = 32x32
        private static readonly int GridSize = 32;

        // Time to wait between explode events to show the explosion.
        private static readonly int ExplodeTimeSet = 500;
        private static int ExplodeTime = 500;
        private static readonly int ExplodeTimeMin = 50;
        private static readonly int ExplodeTimeSpeed = 50;



        // when you want to change direction just add more here, but leave Left and
        // right last!
        private enum DirectionToMove
        {
            /// <summary>
            /// The four diagonal moves change the row and depend on its parity, while Left and
            /// Right only change x.
            /// </summary>
            UpLeft,
            UpRight,
            DownLeft,
            DownRight,

            Left,
            Right
        }

        // The endless level count, which the endless options reset as Properties.EndlessLevel.
        private static int currentTrueLevel
        {
            get { return Properties.EndlessLevel; }
            set { Properties.EndlessLevel = value; }
        }
        // this is use to decide if the user has enough bubbles to clear out the needed
        //  amount of points.
        public static int[] CurrentLevel = new int[26];
        public static int TimeOut = 380;

       /// <summary>
       /// create bubble
       /// </summary>
       /// <param name="x">grid x coord.</param>
       /// <param name="y">grid y coord.</param>
        private static void CreateEndlessBubble(int x, int y)
        {          
                // An empty cell gets no sprite, so the caller must set Color first; that color
                // alone picks the template.
                if (Grid.GridProperties[x, y].Color == Properties.BubbleColor.None)
                    return;
                T2DSceneObject b;

                
                // Each color maps to a template named after it with a Super suffix, and a clone is
                // placed rather than the template itself. Any color without a case falls back to
                // the red template.
                switch (Grid.GridProperties[x,y].Color)
                {
                    case Properties.BubbleColor.Red:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Blue:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlueSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Green:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("GreenSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Yellow:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YellowSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Purple:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PurpleSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Orange:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OrangeSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Teal:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TealSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Fuschia:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("FuschiaSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Black:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.White:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Clear:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ClearSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Rainbow:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RainbowSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Solid:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("SolidSuper").Clone() as T2DSceneObject;
                        break;
                    case Properties.BubbleColor.Permanent:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PermanentSuper").Clone() as T2DSceneObject;
                        break;
                    default:
                        b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper").Clone() as T2DSceneObject;
                        break;
                }
                // The sprite takes the cell's stored position rather than one computed from x and
                // y.
                b.Position = Grid.GridProperties[x,y].Position;


                // The Bubble component records which cell owns this sprite; MoveBubbleIn rewrites
                // the same fields whenever a sprite changes cells.
                Bubble t = b.Components.FindComponent<Bubble>();
                t.GridBubble = true;
                t.GridLocationX = x;
                t.GridLocationY = y;

                // The clone is registered only after its grid fields are set, and is then shown
                // frozen on its first animation frame.
                TorqueObjectDatabase.Instance.Register(b);
                T2DAnimatedSprite s = b as T2DAnimatedSprite;
                s.Visible = true;
                s.PauseAnimation();
                s.SetAnimationFrame((uint)0);


                // keep in list
                Bubbles.Add(b);

                // set to grid
                Grid.GridProperties[x, y].Draw = b;

        }

        // 1 - moving to a free spot: just move the bubble there
        // 2 - moving a non solid bubble into another non solid bubble: both become a solid bubble
        // 3 - otherwise both become a permanent bubble in puzzle mode, a solid bubble else
        private static void MoveBubbleIn(GridVertex positionToMove, Grid.DirectionToMove dir)
        {
            // Works on a copy, so positionToMove still names the source cell in the steps below.
            GridVertex gv = new GridVertex(positionToMove.x, positionToMove.y);
            // Rows are staggered. From an even row the diagonal neighbors sit in columns x-1 and
            // x. From an odd row they sit in columns x and x+1.
            switch (dir)
            {
                case Grid.DirectionToMove.Left:
                    gv.x -= 1;
                    break;
                case Grid.DirectionToMove.Right:
                    gv.x += 1;
                    break;
                case Grid.DirectionToMove.DownLeft:
                    // For example, (5,4) moving DownLeft gives (4,5), while (5,3) moving DownLeft
                    // gives (5,4).
                    if ((positionToMove.y % 2) == 0)
                        gv.x -= 1;
                    gv.y += 1;
                    break;
                case Grid.DirectionToMove.DownRight:
                    // For example, (5,3) moving DownRight gives (6,4), while (5,4) moving
                    // DownRight gives (5,5).
                    if ((positionToMove.y % 2) != 0)
                        gv.x += 1;
                    gv.y += 1;
                    break;
                case Grid.DirectionToMove.UpLeft:
                    // Upward moves use the same parity rule as downward ones; for example, (5,4)
                    // moving UpLeft gives (4,3).
                    if ((positionToMove.y % 2) == 0)
                        gv.x -= 1;
                    gv.y -= 1;
                    break;

                case Grid.DirectionToMove.UpRight:
                    // For example, (5,3) moving UpRight gives (6,2), while (5,4) moving UpRight
                    // gives (5,3).
                    if ((positionToMove.y % 2) != 0)
                        gv.x += 1;
                    gv.y -= 1;
                    break;
            }
            // Neither index is range-checked, so the target must lie within 0 to 31 on both axes.
            // The source must hold a bubble, because every branch below dereferences its Draw.
            if (Grid.GridProperties[gv.x, gv.y].Color == Properties.BubbleColor.None)
            {
                // When the target is empty, the same sprite object moves over and only its
                // position and recorded cell change; no new sprite is created.
                Grid.GridProperties[gv.x, gv.y].Color = Grid.GridProperties[positionToMove.x, positionToMove.y].Color;
                Grid.GridProperties[gv.x, gv.y].Draw = Grid.GridProperties[positionToMove.x, positionToMove.y].Draw;


                // The source is cleared after the copy; otherwise both cells would reference one
                // sprite.
                Grid.GridProperties[positionToMove.x, positionToMove.y].Color = Properties.BubbleColor.None;
                Grid.GridProperties[positionToMove.x, positionToMove.y].Draw = null;

                // The sprite is moved to the target's stored position, and its Bubble component is
                // re-pointed at the new cell.
                Grid.GridProperties[gv.x, gv.y].Draw.Position = Grid.GridProperties[gv.x, gv.y].Position;

                Bubble t = Grid.GridProperties[gv.x, gv.y].Draw.Components.FindComponent<Bubble>();
                t.GridBubble = true;
                t.GridLocationX = gv.x;
                t.GridLocationY = gv.y;

            }
            else if (Grid.GridProperties[positionToMove.x, positionToMove.y].Color < Properties.BubbleColor.Solid
                    && Grid.GridProperties[gv.x, gv.y].Color < Properties.BubbleColor.Solid)
            {
                // This branch relies on the ordinary colors being declared before Solid in the
                // enum, so ordering decides that both bubbles are plain. None is already ruled out
                // for the target.
                Grid.GridProperties[positionToMove.x, positionToMove.y].Color = Properties.BubbleColor.None;
                // Each sprite is removed from Bubbles and flagged with MarkForDelete before its
                // Draw is cleared, because Remove needs the reference.
                Bubbles.Remove(Grid.GridProperties[positionToMove.x, positionToMove.y].Draw);
                Grid.GridProperties[positionToMove.x, positionToMove.y].Draw.MarkForDelete = true;
                Grid.GridProperties[positionToMove.x, positionToMove.y].Draw = null;

                Bubbles.Remove(Grid.GridProperties[gv.x, gv.y].Draw);
                Grid.GridProperties[gv.x, gv.y].Draw.MarkForDelete = true;
                Grid.GridProperties[gv.x, gv.y].Draw = null;

                // One fresh Solid sprite replaces both bubbles at the target and is set up as in
                // CreateEndlessBubble, while the source stays empty, so two bubbles become one.
                Grid.GridProperties[gv.x, gv.y].Color = Properties.BubbleColor.Solid;
                T2DSceneObject b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("SolidSuper").Clone() as T2DSceneObject;
                b.Position = Grid.GridProperties[gv.x, gv.y].Position;

                Bubble t = b.Components.FindComponent<Bubble>();
                t.GridBubble = true;
                t.GridLocationX = gv.x;
                t.GridLocationY = gv.y;

                TorqueObjectDatabase.Instance.Register(b);
                T2DAnimatedSprite s = b as T2DAnimatedSprite;
                s.Visible = true;
                s.PauseAnimation();
                s.SetAnimationFrame((uint)0);

                Bubbles.Add(b);
                Grid.GridProperties[gv.x, gv.y].Draw = b;
            }
            else
            {
                // Reached when either bubble is Solid or ranks after it in the enum, such as
                // Permanent. Both old sprites are flagged for deletion, and only the target
                // receives a new one.
                Grid.GridProperties[positionToMove.x, positionToMove.y].Color = Properties.BubbleColor.None;

                Bubbles.Remove(Grid.GridProperties[positionToMove.x, positionToMove.y].Draw);
                Grid.GridProperties[positionToMove.x, positionToMove.y].Draw.MarkForDelete = true;

                Bubbles.Remove(Grid.GridProperties[gv.x, gv.y].Draw);
                Grid.GridProperties[gv.x, gv.y].Draw.MarkForDelete = true;
                // Puzzle mode turns this merge into a Permanent bubble, and any other game type
                // gets Solid. For example, Solid moving into Solid stays Solid outside puzzle
                // mode.
                if(Properties.Type == Properties.GameType.Puzzle)
                {
                    Grid.GridProperties[gv.x, gv.y].Color = Properties.BubbleColor.Permanent;
                    T2DSceneObject b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PermanentSuper").Clone() as T2DSceneObject;
                    b.Position = Grid.GridProperties[gv.x, gv.y].Position;

                    Bubble t = b.Components.FindComponent<Bubble>();
                    t.GridBubble = true;
                    t.GridLocationX = gv.x;
                    t.GridLocationY = gv.y;

                    TorqueObjectDatabase.Instance.Register(b);
                    T2DAnimatedSprite s = b as T2DAnimatedSprite;
                    s.Visible = true;
                    s.PauseAnimation();
                    s.SetAnimationFrame((uint)0);

                    Bubbles.Add(b);
                    Grid.GridProperties[gv.x, gv.y].Draw = b;
                }
                else
                {
                    // The sprite is built just like the Solid merge above, only reached because
                    // one side was already Solid or higher.
                    Grid.GridProperties[gv.x, gv.y].Color = Properties.BubbleColor.Solid;
                    T2DSceneObject b = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("SolidSuper").Clone() as T2DSceneObject;
                    b.Position = Grid.GridProperties[gv.x, gv.y].Position;

                    Bubble t = b.Components.FindComponent<Bubble>();
                    t.GridBubble = true;
                    t.GridLocationX = gv.x;
                    t.GridLocationY = gv.y;

                    TorqueObjectDatabase.Instance.Register(b);
                    T2DAnimatedSprite s = b as T2DAnimatedSprite;
                    s.Visible = true;
                    s.PauseAnimation();
                    s.SetAnimationFrame((uint)0);

                    Bubbles.Add(b);
                    Grid.GridProperties[gv.x, gv.y].Draw = b;
                }
                
                
            }

        }
    }
}
