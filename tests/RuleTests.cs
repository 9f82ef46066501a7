/*
 * Checks the rules for landed bubbles on the 1-1 grid without playing: each Driver script resets
 * and rebuilds that grid, clones a template bubble for each shot, puts it on a cell and calls
 * BubbleCollided as if it had landed there. Landings holds that sequence and hands a snapshot of
 * the colours to a check, while its subclasses give only the shots and the check. Deals instead
 * repeats the dealing of bubbles and compares what the cannon records with each bubble's own
 * component.
 */
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using StarterGame2D;
using Xunit;
using Color = StarterGame2D.Properties.BubbleColor;

namespace Tests
{
    /// <summary>
    /// How landed bubbles act on the grid of level 1-1: a red pair at (15,10) and (16,10), a blue
    /// pair at (10,15) and (11,16).
    /// </summary>
    public class GridRuleTests
    {
        /// <summary>Lands bubbles on the grid of level 1-1, each where the test puts it, then checks.</summary>
        private abstract class Landings : Driver
        {
            /// <summary>
            /// Each entry is a colour and a grid column and row; they land in order, so later shots
            /// meet what earlier ones left.
            /// </summary>
            protected abstract (Color, int, int)[] Shots { get; }

            protected abstract void Check(Color[,] grid);

            protected override void Script()
            {
                Grid.ResetGrid();
                Grid.CreateGrid("1-1");
                foreach ((Color color, int x, int y) in Shots)
                {
                    // The template is found by colour plus "Super", such as RedSuper, then cloned
                    // and registered before it is handed to the grid.
                    T2DSceneObject shot = (T2DSceneObject)Find<T2DSceneObject>(color + "Super").Clone();
                    TorqueObjectDatabase.Instance.Register(shot);
                    // Placed exactly on the cell, the clone is snapped there by BubbleCollided
                    // rather than next to it.
                    shot.Position = Grid.GridProperties[x, y].Position;
                    Grid.BubbleCollided(shot);
                }
                // The 32 × 32 copy is taken after every landing, so Check sees only the final
                // colours.
                Color[,] grid = new Color[32, 32];
                for (int x = 0; x < 32; x++)
                    for (int y = 0; y < 32; y++)
                        grid[x, y] = Grid.GridProperties[x, y].Color;
                Check(grid);
            }
        }

        private class ThreePop : Landings
        {
            /// <summary>
            /// A red at (15,11) touches both reds: three of a colour pop, and the score becomes
            /// 240.
            /// </summary>
            protected override (Color, int, int)[] Shots { get { return new[] { (Color.Red, 15, 11) }; } }

            protected override void Check(Color[,] grid)
            {
                Assert.Equal(Color.None, grid[15, 11]);
                Assert.Equal(Color.None, grid[15, 10]);
                Assert.Equal(Color.None, grid[16, 10]);
                Assert.Equal(240, Properties.Score);
            }
        }

        /// <summary>A red beside the blues, then a red beside it: the two reds stay.</summary>
        private class TwoStay : Landings
        {
            /// <summary>
            /// The first red lands beside the blues and the second beside it; two reds are too few
            /// to pop and the blues differ.
            /// </summary>
            protected override (Color, int, int)[] Shots { get { return new[] { (Color.Red, 11, 15), (Color.Red, 12, 15) }; } }

            protected override void Check(Color[,] grid)
            {
                Assert.Equal(Color.Red, grid[11, 15]);
                Assert.Equal(Color.Red, grid[12, 15]);
                Assert.Equal(Color.Blue, grid[10, 15]);
                Assert.Equal(0, Properties.Score);
            }
        }

        private class BombClears : Landings
        {
            /// <summary>
            /// The bomb clears the reds it touches, leaves the blues further off, and scores 10.
            /// </summary>
            protected override (Color, int, int)[] Shots { get { return new[] { (Color.Bomb, 15, 11) }; } }

            protected override void Check(Color[,] grid)
            {
                Assert.Equal(Color.None, grid[15, 10]);
                Assert.Equal(Color.None, grid[16, 10]);
                Assert.Equal(Color.None, grid[15, 11]);
                Assert.Equal(Color.Blue, grid[10, 15]);
                Assert.Equal(10, Properties.Score);
            }
        }

        private class RainbowTakes : Landings
        {
            /// <summary>
            /// A rainbow landing beside a lone red turns red, and the resulting pair stays.
            /// </summary>
            protected override (Color, int, int)[] Shots { get { return new[] { (Color.Red, 11, 15), (Color.Rainbow, 12, 15) }; } }

            protected override void Check(Color[,] grid)
            {
                Assert.Equal(Color.Red, grid[12, 15]);
                Assert.Equal(Color.Red, grid[11, 15]);
            }
        }

        /// <summary>Deal after deal on level 1-1, the cannon records each bubble as the one dealt there, a bomb as a bomb.</summary>
        private class Deals : Driver
        {
            protected override void Script()
            {
                Grid.ResetGrid();
                Grid.CreateGrid("1-1");
                string[] names = { "ShootBubble", "XBubble", "YBubble", "BBubble", "NextBubble" };
                for (int deal = 0; deal < 20; deal++)
                {
                    // Each pass deals the loaded bubble, the three reserves and the next bubble
                    // anew.
                    Grid.InitialUseBubbles();
                    GameControl cannon = Grid.cannon;
                    Color[] recorded = { cannon.ShootBubble, cannon.XBubble, cannon.YBubble, cannon.BBubble, cannon.NextBubble };
                    for (int i = 0; i < names.Length; i++)
                    {
                        T2DSceneObject bubble = Find<T2DSceneObject>(names[i]);
                        Assert.Equal(bubble.Components.FindComponent<Bubble>().Color, recorded[i]);
                        // Marked for deletion and given a tick, the old bubbles make way, so the
                        // next pass finds the newly dealt objects by name.
                        bubble.MarkForDelete = true;
                    }
                    WaitTicks(1);
                }
            }
        }

        [Fact]
        public void TheCannonRecordsEachDealtBubbleAsItIs() { Harness.Play<Deals>(); }

        [Fact]
        public void ThreeOfAColourPopAndTwoStay()
        {
            // Each script rebuilds the grid before landing, so TwoStay does not start from
            // ThreePop's pops.
            Harness.Play<ThreePop>();
            Harness.Play<TwoStay>();
        }

        [Fact]
        public void ABombClearsItsPlainNeighbours() { Harness.Play<BombClears>(); }

        [Fact]
        public void ARainbowTakesANeighboursColour() { Harness.Play<RainbowTakes>(); }
    }
}
