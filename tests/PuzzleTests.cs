/*
 * Each test plays level 1-1 through a Player subclass that Play<T> runs, and the script asserts on
 * the grid, on named scene objects and on the game state it reaches. Most scripts first reach the
 * level with ToLevel and then act with Press, InputMap.Hold, Turn, Load and Shoot, letting the
 * game advance with WaitTicks or WaitUntil. Grid, Properties and Game.Instance are the game's own
 * static state, read directly, so a check sees exactly what the running game holds. Gauge reads
 * the combo gauge sprite so a script can compare it before and after a shot.
 */
using System;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using StarterGame2D;
using Xunit;
using Color = StarterGame2D.Properties.BubbleColor;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using static Tests.Harness;

namespace Tests
{
    /// <summary>
    /// Level 1-1 played from Game.Main: a red pair above the cannon at (15,10) and (16,10), a blue
    /// pair to its left at (10,15) and (11,16). Straight up a red pops the reds, straight left a blue
    /// pops the blues; straight down nothing is in the way.
    /// </summary>
    public class PuzzleTests
    {
        /// <summary>
        /// Looks the sprite up by name on every read; the tests read its region index as the
        /// gauge's position, which advances by one for a shot that pops nothing and by two for a
        /// bubble that leaves the field.
        /// </summary>
        private static int Gauge { get { return TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("ComboGauge").MaterialRegionIndex; } }

        private class LevelStart : Player
        {
            protected override void Script()
            {
                ToMainMenu();
                Press(A);
                WaitScene("levelSelect");
                Press(A);
                WaitScene("level");
                // Both timing windows are measured from the tick the level scene appears: ReadyGo
                // reaches region 1 within 79 to 83 ticks and gameplay begins within 109 to 115.
                int start = Ticks;
                WaitUntil(() => Find<T2DStaticSprite>("ReadyGo").MaterialRegionIndex == 1);
                Assert.InRange(Ticks - start, 79, 83);
                Assert.Equal(Properties.GameState.LevelStart, Properties.State);
                WaitUntil(() => Properties.State == Properties.GameState.Gameplay);
                Assert.InRange(Ticks - start, 109, 115);

                // Loads the same 1-1 asset the game loads and compares it cell by cell; index
                // walks the flat Color array row by row, even rows holding columns 1 to 30 and odd
                // rows 1 to 29, so rows 2 to 28 cover 14 × 30 + 13 × 29 = 797 entries.
                BubbleGridLibrary.BubbleGrid data = Game.Instance.Content.Load<BubbleGridLibrary.BubbleGrid>("data/bubbleGrid/1-1");
                int index = 0;
                for (int row = 2; row <= 28; row++)
                    for (int column = 1; column <= (row % 2 == 0 ? 30 : 29); column++)
                        Assert.Equal((Color)data.Color[index++], Grid.GridProperties[column, row].Color);
                // The four are the red pair and the blue pair.
                Assert.Equal(4, Grid.Bubbles.Count);

                // The loaded bubble sits at the origin, the cannon's centre, and the three
                // reserves and the next bubble at fixed places.
                Assert.Equal(new Vector2(0, 0), Find<T2DSceneObject>("ShootBubble").Position);
                Assert.Equal(new Vector2(742, -208), Find<T2DSceneObject>("XBubble").Position);
                Assert.Equal(new Vector2(820, -286), Find<T2DSceneObject>("YBubble").Position);
                Assert.Equal(new Vector2(898, -208), Find<T2DSceneObject>("BBubble").Position);
                Assert.Equal(new Vector2(820, -120), Find<T2DSceneObject>("NextBubble").Position);
                // The colours are only required to be one of the three kinds, so the test holds
                // whichever of them is dealt.
                foreach (string name in new[] { "ShootBubble", "XBubble", "YBubble", "BBubble", "NextBubble" })
                    Assert.Contains(ColorOf(name), new[] { Color.Red, Color.Blue, Color.Bomb });
                // The cannon's recorded colour must agree with the sprite actually loaded.
                Assert.Equal(ColorOf("ShootBubble"), Grid.cannon.ShootBubble);
            }
        }

        [Fact]
        public void ALevelStartsWithReadyGoThenBuildsItsGridAndDealsTheBubbles() { Play<LevelStart>(); }

        private class Aim : Player
        {
            protected override void Script()
            {
                ToLevel();
                T2DSceneObject cannon = Find<T2DSceneObject>("Cannon");
                InputMap.Hold(0, StickX, 1f);
                // Two ticks first let the turn get going, so the single tick after the sample
                // measures the steady rate of 5 degrees.
                WaitTicks(2);
                float before = cannon.Rotation;
                WaitTicks(1);
                Assert.Equal(before + 5f, cannon.Rotation);
                // 90 degrees is the limit: three more ticks at full stick leave it there.
                WaitUntil(() => cannon.Rotation == 90f);
                WaitTicks(3);
                Assert.Equal(90f, cannon.Rotation);
                InputMap.Release(0, StickX);

                // The left trigger at 0.6 turns it back 3 degrees a tick; a shoulder press 1 degree once.
                InputMap.Hold(0, 67108864, 0.6f);
                WaitTicks(2);
                before = cannon.Rotation;
                WaitTicks(1);
                // Compared to three decimal places, since a 0.6 input gives a float step that need
                // not be exact.
                Assert.Equal(before - 3f, cannon.Rotation, 3);
                InputMap.Release(0, 67108864);
                // Two ticks after the release let the rotation settle before the shoulder baseline
                // is taken.
                WaitTicks(2);
                before = cannon.Rotation;
                InputMap.Hold(0, LeftShoulder);
                // Held for five ticks, the shoulder still gives a single step, so it acts on the
                // press rather than on each tick held.
                WaitTicks(5);
                InputMap.Release(0, LeftShoulder);
                WaitTicks(2);
                Assert.Equal(before - 1f, cannon.Rotation, 3);

                // Paused, nothing turns.
                Press(Start);
                Assert.Equal(Properties.GameState.Pause, Properties.State);
                before = cannon.Rotation;
                // Stick held fully left while paused; five ticks later the rotation is unchanged.
                InputMap.Hold(0, StickX, -1f);
                WaitTicks(5);
                Assert.Equal(before, cannon.Rotation);
            }
        }

        [Fact]
        public void TheStickTriggersAndShouldersAimTheCannonOnlyInPlay() { Play<Aim>(); }

        private class ShootAcross : Player
        {
            protected override void Script()
            {
                ToLevel();
                // At 90 degrees the shot should leave along +X only, which the velocity checks
                // below confirm.
                Turn(90);
                T2DSceneObject next = Find<T2DSceneObject>("NextBubble");
                T2DSceneObject loaded = Find<T2DSceneObject>("ShootBubble");
                Press(A);
                // The fired bubble is the same object, found afterwards under the name ShotBubble.
                Assert.Same(loaded, Find<T2DSceneObject>("ShotBubble"));
                Assert.Equal(500f, loaded.Physics.Velocity.X, 2);
                Assert.Equal(0f, loaded.Physics.Velocity.Y, 2);
                // The former next bubble becomes the loaded one at the origin, and a new object is
                // dealt into the next place.
                Assert.Same(next, Find<T2DSceneObject>("ShootBubble"));
                Assert.Equal(new Vector2(0, 0), next.Position);
                T2DSceneObject dealt = Find<T2DSceneObject>("NextBubble");
                Assert.NotSame(next, dealt);
                Assert.Equal(new Vector2(820, -120), dealt.Position);
                Assert.Contains(ColorOf("NextBubble"), new[] { Color.Red, Color.Blue, Color.Bomb });

                // Another A while the bubble flies fires nothing.
                Press(A);
                Assert.Same(next, Find<T2DSceneObject>("ShootBubble"));
                float x = loaded.Position.X;
                WaitTicks(10);
                // Ten ticks at 500 units a second and 0.016 seconds a tick move the shot 10 × 500
                // × 0.016 = 80 units, checked to one decimal place.
                Assert.Equal(x + 10 * 500f * 0.016f, loaded.Position.X, 1);
            }
        }

        [Fact]
        public void AShotFliesAlongTheCannonAndTheNextBubbleMovesUp() { Play<ShootAcross>(); }

        private class Swaps : Player
        {
            /// <summary>
            /// Takes the loaded bubble, the reserve, its place and its colour before the press,
            /// then checks the two objects traded names and places and the loaded colour is the
            /// reserve's former one.
            /// </summary>
            private void Swap(int button, string reserve)
            {
                T2DSceneObject loaded = Find<T2DSceneObject>("ShootBubble");
                T2DSceneObject other = Find<T2DSceneObject>(reserve);
                Vector2 place = other.Position;
                Color color = ColorOf(reserve);
                Press(button);
                Assert.Same(other, Find<T2DSceneObject>("ShootBubble"));
                Assert.Same(loaded, Find<T2DSceneObject>(reserve));
                Assert.Equal(new Vector2(0, 0), other.Position);
                Assert.Equal(place, loaded.Position);
                Assert.Equal(color, ColorOf("ShootBubble"));
            }

            protected override void Script()
            {
                ToLevel();
                // The swaps chain: each one starts from the bubble the previous swap loaded.
                Swap(X, "XBubble");
                Swap(Y, "YBubble");
                Swap(B, "BBubble");
            }
        }

        [Fact]
        public void XYAndBSwapTheLoadedBubbleWithTheirReserve() { Play<Swaps>(); }

        private class Pop : Player
        {
            protected override void Script()
            {
                ToLevel();
                // Either colour will do: a red or a bomb landing at (15,11), just under the reds,
                // pops them when fired straight up with Shoot(0).
                Load(Color.Red, Color.Bomb);
                Shoot(0);
                Assert.Equal(Color.None, Grid.GridProperties[15, 10].Color);
                Assert.Equal(Color.None, Grid.GridProperties[16, 10].Color);
                Assert.Equal(Color.None, Grid.GridProperties[15, 11].Color);
                // Four bubbles less the two reds leaves the blue pair; the landed shot is gone as
                // well.
                Assert.Equal(2, Grid.Bubbles.Count);
                Assert.True(Properties.Score > 0);
            }
        }

        [Fact]
        public void ALandedRedOrBombPopsTheRedPairAndScores() { Play<Pop>(); }

        private class Miss : Player
        {
            protected override void Script()
            {
                ToLevel();
                // A blue fired up lands by the reds, a red fired left by the blues.
                Color loaded = Load(Color.Blue, Color.Red);
                int gauge = Gauge;
                // 0 aims at the reds above, 270 at the blues on the left.
                Shoot(loaded == Color.Blue ? 0 : 270);
                if (loaded == Color.Blue)
                    Assert.Equal(Color.Blue, Grid.GridProperties[15, 11].Color);
                else
                    Assert.Equal(Color.Red, Grid.GridProperties[11, 15].Color);
                Assert.Equal(gauge + 1, Gauge);
                // The four bubbles of 1-1 plus the one that stuck.
                Assert.Equal(5, Grid.Bubbles.Count);
            }
        }

        [Fact]
        public void AShotThatPopsNothingSnapsIntoTheGridAndMovesTheGaugeOn() { Play<Miss>(); }

        private class OffTheField : Player
        {
            protected override void Script()
            {
                ToLevel();
                T2DSceneObject loaded = Find<T2DSceneObject>("ShootBubble");
                int gauge = Gauge;
                // Straight down meets nothing, so the bubble leaves the field: it is unregistered,
                // the gauge moves by two, and MoveIn counts this first shot.
                Shoot(180);
                Assert.False(loaded.IsRegistered);
                Assert.Equal(gauge + 2, Gauge);
                Assert.Equal(1, Grid.MoveIn);

                // Every sixth shot moves the grid in a ring: the reds meet and make a solid.
                for (int shot = 2; shot <= 6; shot++)
                    Shoot(180);
                // The sixth shot brings MoveIn back to 0 as the grid moves in.
                Assert.Equal(0, Grid.MoveIn);
                Assert.Equal(Color.Solid, Grid.GridProperties[15, 11].Color);
                // The blues keep their colour, now at (11,15) and (12,16).
                Assert.Equal(Color.Blue, Grid.GridProperties[11, 15].Color);
                Assert.Equal(Color.Blue, Grid.GridProperties[12, 16].Color);
            }
        }

        [Fact]
        public void ABubbleLeavingTheFieldIsGoneAndEverySixthShotMovesTheGridIn() { Play<OffTheField>(); }

        private class Win : Player
        {
            protected override void Script()
            {
                ToLevel();
                // Popping the reds upward and then the blues to the left clears all four bubbles,
                // which ends the level.
                Load(Color.Red, Color.Bomb);
                Shoot(0);
                Load(Color.Blue, Color.Bomb);
                Shoot(270);
                Assert.Equal(Properties.GameState.LevelEnd, Properties.State);
                // A is pressed only once level 2 is unlocked in the game data.
                WaitUntil(() => Game.Instance.dataGame.AvailableLevel[2]);
                Press(A);
                WaitUntil(() => Properties.State == Properties.GameState.LevelStart);
                Assert.Equal(2, Properties.CurrentLevel);
                Assert.Equal("level", Scene);
                // Level 2 has more bubbles than the four of 1-1.
                Assert.True(Grid.Bubbles.Count > 4);
            }
        }

        [Fact]
        public void ClearingTheLevelWinsAndAGoesToTheNextLevelNowUnlocked() { Play<Win>(); }

        private class Lose : Player
        {
            protected override void Script()
            {
                ToLevel();
                // Twelve shots fired down, two rounds of six, each ending in a move-in, bring the
                // bubbles to the centre.
                for (int shot = 1; shot <= 12; shot++)
                    Shoot(180);
                Assert.Equal(Properties.GameState.GameOver, Properties.State);
                // With no high score, A leads back to the main menu.
                Press(A);
                WaitScene("mainMenu");
            }
        }

        [Fact]
        public void BubblesReachingTheCentreLoseAndAWithoutAHighScoreGoesToTheMenu() { Play<Lose>(); }

        private class Pause : Player
        {
            protected override void Script()
            {
                ToLevel();
                // Fired straight down, the shot moves along Y, so the pause checks below can watch
                // its position and velocity.
                Turn(180);
                Press(A);
                T2DSceneObject shot = Find<T2DSceneObject>("ShotBubble");
                Press(Start);
                Assert.Equal(Properties.GameState.Pause, Properties.State);
                Vector2 place = shot.Position;
                WaitTicks(5);
                // Five paused ticks leave the shot where it was.
                Assert.Equal(place, shot.Position);

                Press(Right);
                // On the pause menu the first row is the sound volume, and each Down moves to the
                // next setting.
                Assert.Equal(4, Game.Instance.dataGame.SoundVolume);
                Press(Down);
                Press(Left);
                Assert.Equal(2, Game.Instance.dataGame.MusicVolume);
                // Music volume 2 plays the music at 0.5.
                Assert.Equal(0.5f, Volume(Game.Instance.se.MC));
                Press(Down);
                Press(Right);
                Assert.True(Game.Instance.dataGame.GoodScreen);
                // Turning GoodScreen on changes the game camera's extent at once.
                Assert.Equal(new Vector2(2112f, 1188f), Find<T2DSceneCamera>("GameCamera").Extent);
                Press(Down);
                Press(Right);
                Assert.True(Game.Instance.dataGame.Symbol);

                // Y opens the help pages and Right turns to page 2, shown on the next tick.
                Press(Y);
                Press(Right);
                WaitTicks(1);
                Assert.Equal("pauseHelp2Material", Find<T2DStaticSprite>("PauseBackground").Material.Name);
                // Start while help is shown keeps the game paused; B then returns to the pause
                // background.
                Press(Start);
                Assert.Equal(Properties.GameState.Pause, Properties.State);
                Press(B);
                WaitTicks(1);
                Assert.Equal("pauseBackgroundMaterial", Find<T2DStaticSprite>("PauseBackground").Material.Name);

                // Resuming gives back the shot's velocity of +500 in Y, the one it was fired with
                // at 180 degrees.
                Press(Start);
                Assert.Equal(Properties.GameState.Gameplay, Properties.State);
                Assert.Equal(500f, shot.Physics.Velocity.Y, 2);
                // Pausing again, Back quits the level to the main menu.
                Press(Start);
                Press(Back);
                WaitScene("mainMenu");
            }
        }

        [Fact]
        public void PauseStopsTheShotChangesTheSettingsShowsHelpAndBackLeaves() { Play<Pause>(); }
    }
}
