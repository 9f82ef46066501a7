/*
 * Tests the game's modes end to end: each nested Player subclass scripts a run from the start
 * screen, and its Fact method hands it to Play, which runs it in a child process and fails the
 * test on a non-zero exit. Some tests first write a save with MakeSave into a fresh folder and
 * pass console input as the name typed into the keyboard dialog. After the run they read the save
 * back to check what the program stored. Scripts read and set the static Properties and Grid
 * directly, and Clock joins the three time digits into one number.
 */
using System;
using GarageGames.Torque.GUI;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework.GamerServices;
using StarterGame2D;
using Xunit;
using Color = StarterGame2D.Properties.BubbleColor;
using static Tests.Harness;

namespace Tests
{
    /// <summary>Time attack, endless, high-score entry and music, each from Game.Main.</summary>
    public class ModeTests
    {
        /// <summary>
        /// Joins the digits as a decimal number: digits 0, 5 and 8 read as 58, so tests compare the
        /// clock with plain integers.
        /// </summary>
        private static int Clock { get { return Properties.time1 * 100 + Properties.time2 * 10 + Properties.time3; } }

        private class TimeAttack : Player
        {
            protected override void Script()
            {
                // The 120-degree sector of the menu with the first wall type starts time attack,
                // which must begin at 60 on the clock.
                ToEndlessOptionsLevel(120, 1);
                Assert.Equal(60, Clock);
                WaitUntil(() => Clock == 59);
                // Timing starts on the tick the clock first shows 59, so the count until 58 is
                // exactly one step of the countdown: 61 engine ticks.
                int step = Ticks;
                WaitUntil(() => Clock == 58);
                Assert.Equal(61, Ticks - step);
                Assert.Equal(8, Find<T2DStaticSprite>("a").MaterialRegionIndex);
                Assert.Equal(5, Find<T2DStaticSprite>("b").MaterialRegionIndex);

                // 180 degrees points the cannon straight down.
                Turn(180);
                WaitUntil(Grid.AllowFire);
                int before = Clock;
                Press(A);
                // A shot adds 3. Press takes two ticks, far less than a 61-tick step, so at most
                // one step down can fall in between, giving 2 or 3.
                Assert.InRange(Clock - before, 2, 3);

                WaitUntil(() => Properties.State == Properties.GameState.GameOver);
                Assert.Equal(0, Clock);
                // The shot may have popped a big group: a score over the lowest entry goes to the table.
                bool beaten = Properties.Score > Game.Instance.dataGame.TimeAttackHighScore[0];
                Press(A);
                WaitScene(beaten ? "highScoreEnter" : "mainMenu");
            }
        }

        /// <summary>
        /// Play gives the run a fresh save folder and no console input.
        /// </summary>
        [Fact]
        public void TimeAttacksClockCountsDownAShotAddsTimeAndZeroEndsTheGame() { Play<TimeAttack>(); }

        /// <summary>Each shot adds 3 to the lowest digit, carrying up, and the clock stops at 9:9:9.</summary>
        private class ClockCarry : Player
        {
            /// <summary>
            /// Setting the digits right before the press makes the shot's 3 land on known values;
            /// waiting until the shot is gone keeps one shot in flight at a time.
            /// </summary>
            private void ShootAt(int one, int two, int three)
            {
                WaitUntil(Grid.AllowFire);
                Properties.time1 = one;
                Properties.time2 = two;
                Properties.time3 = three;
                Press(A);
                WaitUntil(() => Find<T2DSceneObject>("ShotBubble") == null);
            }

            protected override void Script()
            {
                ToEndlessOptionsLevel(120, 1);
                Turn(180);
                ShootAt(0, 5, 8);
                // 58 + 3 = 61; the range leaves room for one countdown step while the shot flies.
                Assert.InRange(Clock, 60, 61);
                ShootAt(0, 9, 9);
                // The lowest digit 9 + 3 = 12 keeps 2 and carries 1, the middle 9 + 1 = 10 keeps 0
                // and carries 1, so 102, or 101 after a step.
                Assert.InRange(Clock, 101, 102);
                ShootAt(9, 9, 8);
                // 998 + 3 would be 1001, past the top, so the clock holds at 999, or 998 if a step
                // then passes.
                Assert.InRange(Clock, 998, 999);
            }
        }

        [Fact]
        public void TheClockCarriesAndStopsAtItsTop() { Play<ClockCarry>(); }

        private class Endless : Player
        {
            protected override void Script()
            {
                // The 60-degree sector opens the endless options; one Right press moves from wall
                // type 1 to 2.
                ToEndlessOptionsLevel(60, 2);
                // Wall type 2 enables collisions on the left and right bumpers only, and endless
                // keeps the time gauge paused.
                Assert.True(Find<T2DStaticSprite>("BumperLeftRight").CollisionsEnabled);
                Assert.False(Find<T2DStaticSprite>("BumperTopBottom").CollisionsEnabled);
                Assert.True(Find<T2DAnimatedSprite>("TimeGauge").AnimationPaused);
                Assert.Equal(1, Properties.EndlessLevel);

                // Six shots down make one move-in of the grid, which raises the endless level from
                // 1 to 2.
                for (int shot = 1; shot <= 6; shot++)
                    Shoot(180);
                Assert.Equal(2, Properties.EndlessLevel);
                // After the move-in, rows 2 and 28 across columns 1 to 30 must each hold a colour
                // value from 1 to 10. So must column 1 and the row's last column down rows 3 to
                // 27, where even rows end at column 30 and odd rows at 29.
                for (int column = 1; column <= 30; column++)
                {
                    Assert.InRange((int)Grid.GridProperties[column, 2].Color, 1, 10);
                    Assert.InRange((int)Grid.GridProperties[column, 28].Color, 1, 10);
                }
                for (int row = 3; row <= 27; row++)
                {
                    Assert.InRange((int)Grid.GridProperties[1, row].Color, 1, 10);
                    Assert.InRange((int)Grid.GridProperties[row % 2 == 0 ? 30 : 29, row].Color, 1, 10);
                }
                // The move-in must leave the game in play.
                Assert.Equal(Properties.GameState.Gameplay, Properties.State);
            }
        }

        [Fact]
        public void EndlessSetsItsWallsAndEachMoveInRefillsTheBorderAndCountsALevel() { Play<Endless>(); }

        /// <summary>
        /// A save whose table is all zeros, named "Zero" to "Nine": 1-1 with the reds popped, then lost,
        /// beats the top place.
        /// </summary>
        private class HighScoreEntry : Player
        {
            protected override void Script()
            {
                ToMainMenuWithSave();
                Press(A);
                WaitScene("levelSelect");
                Press(A);
                WaitUntil(() => Properties.State == Properties.GameState.Gameplay);
                // Load fires unwanted bubbles down until red or a bomb is loaded. The shot at 0
                // degrees goes up into the reds, and shots straight down then run the game to its
                // end.
                Load(Color.Red, Color.Bomb);
                Shoot(0);
                while (Properties.State != Properties.GameState.GameOver)
                    Shoot(180);
                Press(A);
                WaitScene("highScoreEnter");
                // One tick more lets the entry screen set its sprites before their region indices
                // are read.
                WaitTicks(1);
                Assert.Equal(0, Find<T2DStaticSprite>("0").MaterialRegionIndex);
                Assert.Equal(39, Find<T2DStaticSprite>("1").MaterialRegionIndex);
                Assert.Equal(62, Find<T2DStaticSprite>("3").MaterialRegionIndex);

                // Back opens the keyboard dialog, which takes the name from the run's console
                // input; two ticks after it closes, the sprites show the new name.
                Press(Back);
                WaitUntil(() => !Guide.IsVisible);
                WaitTicks(2);
                Assert.Equal(1, Find<T2DStaticSprite>("0").MaterialRegionIndex);
                Assert.Equal(30, Find<T2DStaticSprite>("9").MaterialRegionIndex);
                Press(Start);
                WaitScene("highScore");
                Press(B);
                WaitScene("mainMenu");
            }
        }

        [Fact]
        public void AHighScoreTakesANameFromTheKeyboardIntoTheTableAndIsSaved()
        {
            string folder = NewSaveFolder();
            Data.GameData data = new Data.GameData { PlayerName = "Ann" };
            string[] names = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };
            // Every score is 0, so any score above 0 reaches the top place, index 9.
            for (int i = 0; i <= 9; i++)
            {
                data.HighScore[i] = 0;
                data.Name[i] = names[i];
            }
            // MakeSave first lets the program create its own save in the folder, then overwrites
            // it with this data.
            Player.MakeSave(folder, data);
            Play<HighScoreEntry>(folder, "Bartholomew Smith\n");

            Data.GameData saved = Player.ReadSave(folder);
            // Names are cut to ten characters: "Bartholomew Smith" keeps "Bartholome", and the
            // player's name becomes the same.
            Assert.Equal("Bartholome", saved.Name[9]);
            Assert.Equal("Bartholome", saved.PlayerName);
            Assert.True(saved.HighScore[9] > 0);
            // The new top entry pushes every other entry down one place: "Nine" moves from 9 to 8
            // and "Zero" drops out, so index 0 holds "One".
            Assert.Equal("Nine", saved.Name[8]);
            Assert.Equal("One", saved.Name[0]);
        }

        /// <summary>The entry put straight at the bottom and at the top place; an empty line keeps the name.</summary>
        private class TablePlaces : Player
        {
            /// <summary>
            /// Opens the entry screen for a given place directly, with no game played. The
            /// console's empty line keeps the current name, Start stores the entry, and
            /// LoadNewScene leaves the table screen before the next call.
            /// </summary>
            private void Enter(int place)
            {
                Game.Instance.SceneLoader.Load("data\\levels\\highScoreEnter.txscene");
                GUICanvas.Instance.SetContentControl(new GUIHighScoreEnter(place));
                Press(Back);
                WaitUntil(() => !Guide.IsVisible);
                WaitTicks(2);
                Press(Start);
                WaitScene("highScore");
                Game.Instance.LoadNewScene("HighScore", "Main");
            }

            protected override void Script()
            {
                Guide.SimulateTrialMode = false;
                ToMainMenu();
                // Time attack makes the entry go to the time attack table, as the asserts below
                // check.
                Properties.Type = Properties.GameType.TimeAttack;
                Game.Instance.dataGame.PlayerName = "Ann";
                Properties.Score = 500;
                Enter(0);
                int[] table = Game.Instance.dataGame.TimeAttackHighScore;
                // At place 0 the entry overwrites the lowest score, so 500 sits under 2000 with
                // the rest unmoved.
                Assert.Equal(new[] { 500, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000 }, table);
                Assert.Equal("Ann", Game.Instance.dataGame.TimeAttackName[0]);

                Properties.Score = 20000;
                Enter(9);
                // At place 9 each entry moves down one place, 500 falls out and 20000 becomes the
                // top.
                Assert.Equal(new[] { 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 20000 }, table);
                // The main table keeps its lowest 1000, so only the time attack table changed.
                Assert.Equal(1000, Game.Instance.dataGame.HighScore[0]);
            }
        }

        /// <summary>
        /// Two empty lines, one for each keyboard dialog, keep the name "Ann".
        /// </summary>
        [Fact]
        public void TheTableShiftsBelowTheBottomAndTheTopPlace() { Play<TablePlaces>(input: "\n\n"); }

        private class Music : Player
        {
            protected override void Script()
            {
                ToMainMenuWithSave();
                Assert.Equal("Main", Game.Instance.se.CurrentSong);
                // The saved levels 1 and 2 come out as 0.25 and 0.5, a quarter per level; Volume
                // reads the category's private volume field.
                Assert.Equal(0.25f, Volume(Game.Instance.se.MC));
                Assert.Equal(0.5f, Volume(Game.Instance.se.SFC));

                // Each Down moves the level select ten levels: 0, 3 and 6 presses reach levels 1,
                // 31 and 61, which play songs 01, 02 and 03.
                Level(0, 1, "01");
                Level(3, 31, "02");
                Level(6, 61, "03");

                // The 60-degree sector opens the endless options, and A there starts play with the
                // first wall type and the endless song.
                Choose(60);
                WaitScene("endlessOptions");
                Press(A);
                WaitScene("level");
                Assert.Equal("Endless", Game.Instance.se.CurrentSong);
            }

            /// <summary>Down the level select, a level and its music, then back to the menu.</summary>
            private void Level(int downs, int level, string song)
            {
                Press(A);
                WaitScene("levelSelect");
                for (int row = 1; row <= downs; row++)
                    Press(Down);
                Press(A);
                WaitScene("level");
                Assert.Equal(level, Properties.CurrentLevel);
                Assert.Equal(song, Game.Instance.se.CurrentSong);
                WaitUntil(() => Properties.State == Properties.GameState.Gameplay);
                // Start then Back leaves the level for the main menu, whose music must come back.
                Press(Start);
                Press(Back);
                WaitScene("mainMenu");
                Assert.Equal("Main", Game.Instance.se.CurrentSong);
            }
        }

        [Fact]
        public void EachScreenPlaysItsMusicAtTheSavedVolumes()
        {
            string folder = NewSaveFolder();
            Data.GameData data = new Data.GameData { MusicVolume = 1, SoundVolume = 2 };
            // All 65 levels are unlocked so the select can reach levels 31 and 61.
            for (int level = 1; level <= 65; level++)
                data.AvailableLevel[level] = true;
            Player.MakeSave(folder, data);
            Play<Music>(folder);
        }
    }
}
