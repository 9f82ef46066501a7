using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using StarterGame2D;
using Xunit;
using Color = StarterGame2D.Properties.BubbleColor;

namespace Tests
{
    /// <summary>The engine's rules that the jobs rest on, seen through the game's own classes.</summary>
    public class EngineRuleTests
    {
        private class Rules : Driver
        {
            protected override void Script()
            {
                Properties.State = Properties.GameState.Gameplay;

                // A placeholder is null to the game until a real object takes the name.
                Assert.True(Grid.AllowFire());
                T2DAnimatedSprite shot = new T2DAnimatedSprite { Name = "ShotBubble" };
                TorqueObjectDatabase.Instance.Register(shot);
                Assert.False(Grid.AllowFire());
                shot.Name = "";
                Assert.True(Grid.AllowFire());

                // The cannon's GameControl was made and registered by that lookup: it turns the cannon.
                T2DSceneObject cannon = Find<T2DSceneObject>("Cannon");
                InputMapHold(Harness.StickX, 1f);
                WaitTicks(3);
                Assert.Equal(10f, cannon.Rotation);

                // Deleted at the end of this tick, the cannon no longer ticks after it.
                cannon.MarkForDelete = true;
                WaitTicks(1);
                float rotation = cannon.Rotation;
                WaitTicks(3);
                Assert.Equal(rotation, cannon.Rotation);
                GarageGames.Torque.Sim.InputMap.Release(0, Harness.StickX);

                // A scheduled handler runs once, after its delay.
                Game.Instance.Engine.RealTimeSchedule.Schedule(35, Grid.BubbleGone);
                WaitTicks(20);
                Assert.Equal(0, Find<T2DStaticSprite>("ComboGauge").MaterialRegionIndex);
                WaitTicks(100);
                Assert.Equal(2, Find<T2DStaticSprite>("ComboGauge").MaterialRegionIndex);

                // What the splash scene made goes when it is unloaded; the templates stay.
                T2DSceneObject made = new T2DSceneObject { Name = "Made" };
                TorqueObjectDatabase.Instance.Register(made);
                Properties.State = Properties.GameState.Menu;
                WaitUntil(() => !made.IsRegistered);
                Assert.True(Find<T2DAnimatedSprite>("RedSuper").IsRegistered);
            }

            private static void InputMapHold(int code, float value) { GarageGames.Torque.Sim.InputMap.Hold(0, code, value); }
        }

        [Fact]
        public void ObjectsComponentsTicksScheduleAndScenes()
        {
            Harness.Play<Rules>();
        }
    }

    /// <summary>
    /// How landed bubbles act on the grid of level 1-1: a red pair at (15,10) and (16,10), a blue
    /// pair at (10,15) and (11,16).
    /// </summary>
    public class GridRuleTests
    {
        /// <summary>Lands bubbles on the grid of level 1-1, each where the test puts it, then checks.</summary>
        private abstract class Landings : Driver
        {
            protected abstract (Color, int, int)[] Shots { get; }

            protected abstract void Check(Color[,] grid);

            protected override void Script()
            {
                Grid.ResetGrid();
                Grid.CreateGrid("1-1");
                foreach ((Color color, int x, int y) in Shots)
                {
                    T2DSceneObject shot = (T2DSceneObject)Find<T2DSceneObject>(color + "Super").Clone();
                    TorqueObjectDatabase.Instance.Register(shot);
                    shot.Position = Grid.GridProperties[x, y].Position;
                    Grid.BubbleCollided(shot);
                }
                Color[,] grid = new Color[32, 32];
                for (int x = 0; x < 32; x++)
                    for (int y = 0; y < 32; y++)
                        grid[x, y] = Grid.GridProperties[x, y].Color;
                Check(grid);
            }
        }

        private class ThreePop : Landings
        {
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
            protected override (Color, int, int)[] Shots { get { return new[] { (Color.Red, 11, 15), (Color.Rainbow, 12, 15) }; } }

            protected override void Check(Color[,] grid)
            {
                Assert.Equal(Color.Red, grid[12, 15]);
                Assert.Equal(Color.Red, grid[11, 15]);
            }
        }

        [Fact]
        public void ThreeOfAColourPopAndTwoStay()
        {
            Harness.Play<ThreePop>();
            Harness.Play<TwoStay>();
        }

        [Fact]
        public void ABombClearsItsPlainNeighbours() { Harness.Play<BombClears>(); }

        [Fact]
        public void ARainbowTakesANeighboursColour() { Harness.Play<RainbowTakes>(); }
    }
}
