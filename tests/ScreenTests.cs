/*
 * Drives the splash, start, main menu, level select, endless options, options, high score and help
 * screens through Player scripts, some run against a new save folder passed to Play. A save is
 * either made through the start screen with trial mode off or written beforehand with
 * Player.MakeSave or WriteSave, and ReadSave reads back what the game stored.
 * Guide.SimulateTrialMode chooses between the paid and unpaid paths, which differ in whether the
 * start screen writes or loads a save.
 */
using System;
using GarageGames.Torque.T2D;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Microsoft.Xna.Framework.GamerServices;
using StarterGame2D;
using ValreFen;
using Xunit;
using static Tests.Harness;

namespace Tests
{
    /// <summary>The start and the menu screens, each driven from Game.Main as a person does.</summary>
    public class ScreenTests
    {
        private class SplashThenStart : Player
        {
            protected override void Script()
            {
                WaitScene("splashScreen");
                WaitScene("start");
                // The start screen must not come before 700 ticks have passed.
                Assert.True(Ticks > 700, "the splash sequence was cut short");
                // "Press" blinks: 81 ticks shown, 21 hidden.
                WaitUntil(() => !Find<T2DStaticSprite>("Press").Visible);
                // Counts from the tick the prompt hides to the tick it shows again.
                int hidden = Ticks;
                WaitUntil(() => Find<T2DStaticSprite>("Press").Visible);
                Assert.Equal(21, Ticks - hidden);
                ToMainMenu();
                // Y went on without a save, so without autosave, on pad 0.
                Assert.False(Properties.AutoSave);
                Assert.Equal(0, FBEngine.playerManager.OnlyPlayer);
            }
        }

        [Fact]
        public void TheSplashHandsOverToTheStartScreenAndAButtonThenYReachTheMainMenu()
        {
            Play<SplashThenStart>();
        }

        /// <summary>Unpaid, so no save: the Data prompt; Back returns to waiting, only the pad that pressed answers, Start creates a save.</summary>
        private class StartPicksThePad : Player
        {
            protected override void Script()
            {
                WaitScene("start");
                // Pad 2 brings up the Data prompt, and Back from that pad hides it within two
                // ticks.
                Press(B, device: 2);
                WaitUntil(() => Find<T2DStaticSprite>("Data").Visible);
                Press(Back, device: 2);
                WaitTicks(2);
                Assert.False(Find<T2DStaticSprite>("Data").Visible);

                // Pad 1 then raises the prompt, so Start and Y from pad 2 must leave the screen on
                // start.
                Press(X, device: 1);
                WaitUntil(() => Find<T2DStaticSprite>("Data").Visible);
                Press(Start, device: 2);
                Press(Y, device: 2);
                WaitTicks(5);
                Assert.Equal("start", Scene);
                // Start from the pad that raised the prompt creates the save and makes pad 1 the
                // only controller and player.
                Press(Start, device: 1);
                WaitScene("mainMenu");
                Assert.True(Properties.AutoSave);
                Assert.Equal(1, FBEngine.controllerManager.OnlyController);
                Assert.Equal(1, FBEngine.playerManager.OnlyPlayer);
            }
        }

        [Fact]
        public void AnyPadPicksItselfAndStartCreatesASave()
        {
            // A new, empty folder, so whatever the game writes can be seen after the run.
            string folder = NewSaveFolder();
            Play<StartPicksThePad>(folder);
            // Unpaid, the save is only pretended: nothing is written.
            Assert.Empty(System.IO.Directory.GetFiles(folder, "*", System.IO.SearchOption.AllDirectories));
        }

        /// <summary>Paid, with a save: the press loads it and goes straight to the main menu.</summary>
        private class PaidStartLoadsTheSave : Player
        {
            protected override void Script()
            {
                Guide.SimulateTrialMode = false;
                WaitScene("start");
                Press(A, device: 3);
                WaitScene("mainMenu");
                Assert.True(Properties.AutoSave);
                Assert.Equal(3, FBEngine.playerManager.OnlyPlayer);
                Assert.Equal(1, Game.Instance.dataGame.MusicVolume);
                Assert.True(Game.Instance.dataGame.AvailableLevel[7]);
            }
        }

        [Fact]
        public void WhenPaidAStartWritesTheSaveAndALaterPressLoadsIt()
        {
            string folder = NewSaveFolder();
            // With trial mode off, the start screen writes a save holding the defaults checked
            // next: music volume 3 and first name "No Name".
            Play<Player.CreateSave>(folder);
            Data.GameData data = Player.ReadSave(folder);
            Assert.Equal(3, data.MusicVolume);
            Assert.Equal("No Name", data.Name[0]);
            // Changed from the defaults so that values loaded on the next run can only come from
            // this save.
            data.MusicVolume = 1;
            data.AvailableLevel[7] = true;
            Player.WriteSave(folder, data);
            Play<PaidStartLoadsTheSave>(folder);
        }

        /// <summary>The cannon turns at most 4 degrees a tick, and its sector picks the mode.</summary>
        private class MainMenuModes : Player
        {
            /// <summary>
            /// Waits for the screen a choice opened, then B must return to the main menu.
            /// </summary>
            private void Back(string from)
            {
                WaitScene(from);
                Press(Harness.B);
                WaitScene("mainMenu");
            }

            protected override void Script()
            {
                ToMainMenu();
                T2DSceneObject cannon = Find<T2DSceneObject>("Cannon");
                // Full stick right, and each of the next five ticks may turn the cannon by no more
                // than 0 to 4 degrees.
                InputMap(1f, 0f);
                float before = cannon.Rotation;
                for (int i = 0; i < 5; i++)
                {
                    WaitTicks(1);
                    Assert.InRange(cannon.Rotation - before, 0f, 4f);
                    before = cannon.Rotation;
                }
                // Sectors by angle: 60 endless, 120 time attack, 240 options, 300 help, 0 puzzle
                // and 180 exit.
                Turn(60);
                Assert.True(Find<T2DSceneObject>("EndlessSelect").Visible);
                Assert.False(Find<T2DSceneObject>("PuzzleSelect").Visible);
                Press(A);
                Assert.Equal(Properties.GameType.Endless, Properties.Type);
                Back("endlessOptions");

                // Time attack also opens the endless options screen.
                Choose(120);
                Assert.Equal(Properties.GameType.TimeAttack, Properties.Type);
                Back("endlessOptions");
                Choose(240);
                Back("options");
                Choose(300);
                Back("help");
                Choose(0);
                Assert.Equal(Properties.GameType.Puzzle, Properties.Type);
                Back("levelSelect");

                // Y, unpaid: the sign-in opens nothing, and the menu goes on.
                Press(Y);
                Choose(180);
                ExpectExit();
            }

            /// <summary>
            /// Named like the InputMap class, so the helper calls it by its full name; holds both
            /// stick axes on pad 0.
            /// </summary>
            private void InputMap(float x, float y)
            {
                GarageGames.Torque.Sim.InputMap.Hold(0, StickX, x);
                GarageGames.Torque.Sim.InputMap.Hold(0, StickY, y);
            }
        }

        [Fact]
        public void TheMainMenuCannonChoosesEachModeAndExitEndsTheProgram() { Play<MainMenuModes>(); }

        /// <summary>Levels 1 to 7 unlocked: the cursor walks over them, never onto a locked level.</summary>
        private class LevelSelect : Player
        {
            protected override void Script()
            {
                ToMainMenuWithSave();
                Press(A);
                WaitScene("levelSelect");
                // The level select sprites show an unlocked level at visibility 1 and a locked one
                // at 0.1.
                Assert.Equal(1f, Find<T2DStaticSprite>("2.2").VisibilityLevel);
                Assert.Equal(0.1f, Find<T2DStaticSprite>("2.3").VisibilityLevel);
                // The moves pass over locked levels, yet the cursor ends on level 7, which A
                // starts.
                for (int i = 0; i < 5; i++)
                    Press(Right);
                Press(Down);
                Press(Right);
                Press(Down);
                Press(A);
                WaitScene("level");
                Assert.Equal(7, Properties.CurrentLevel);
            }
        }

        [Fact]
        public void LevelSelectKeepsOffLockedLevelsAndStartsTheLevelUnderTheCursor()
        {
            string folder = NewSaveFolder();
            // A fresh GameData with levels 1 to 7 unlocked, written as the save before the run.
            Data.GameData data = new Data.GameData();
            for (int level = 1; level <= 7; level++)
                data.AvailableLevel[level] = true;
            Player.MakeSave(folder, data);
            Play<LevelSelect>(folder);
        }

        private class EndlessOptions : Player
        {
            protected override void Script()
            {
                ToMainMenu();
                Choose(60);
                WaitScene("endlessOptions");
                // Left at the lowest setting stays at 1, and four Rights stop at 4, putting the
                // selector at (570,60).
                Press(Left);
                for (int i = 0; i < 4; i++)
                    Press(Right);
                WaitTicks(1);
                Assert.Equal(new Vector2(570, 60), Find<T2DStaticSprite>("Selector").Position);
                // Set to 99 so that starting the level shows the score reset to 0.
                Properties.Score = 99;
                Press(A);
                WaitScene("level");
                Assert.Equal(0, Properties.Score);
                Assert.Equal(1, Properties.EndlessLevel);
                // With these walls chosen, both bumper pairs collide.
                Assert.True(Find<T2DStaticSprite>("BumperLeftRight").CollisionsEnabled);
                Assert.True(Find<T2DStaticSprite>("BumperTopBottom").CollisionsEnabled);
            }
        }

        [Fact]
        public void EndlessOptionsChooseTheWallsWithinOneToFourAndStartTheLevel() { Play<EndlessOptions>(); }

        /// <summary>Paid, with a save made on the start screen, so Back saves the changed options.</summary>
        private class Options : Player
        {
            protected override void Script()
            {
                Guide.SimulateTrialMode = false;
                WaitScene("start");
                // A then Start on the start screen, with trial mode off, makes the save that Back
                // later writes to.
                Press(A);
                WaitTicks(2);
                Press(Start);
                WaitScene("mainMenu");
                Choose(240);
                WaitScene("options");
                // Two Rights leave the sound volume at 4, its top, and four Lefts take music to 0,
                // its bottom, where the music plays at 0.
                Press(Right);
                Press(Right);
                Assert.Equal(4, Game.Instance.dataGame.SoundVolume);
                Press(Down);
                for (int i = 0; i < 4; i++)
                    Press(Left);
                Assert.Equal(0, Game.Instance.dataGame.MusicVolume);
                Assert.Equal(0f, Volume(Game.Instance.se.MC));
                Press(Down);
                Press(Right);
                Press(Down);
                Press(Right);
                Assert.True(Game.Instance.dataGame.GoodScreen);
                Assert.True(Game.Instance.dataGame.Symbol);
                // A on the last setting row leaves the screen on options.
                Press(A);
                WaitTicks(2);
                Assert.Equal("options", Scene);
                // The row below the settings opens the high score table.
                Press(Down);
                Press(A);
                WaitScene("highScore");
                // The default table: entry 9 is 10000 by "No Name", N being letter region 13.
                Assert.Equal(13, Find<T2DStaticSprite>("Name9.0").MaterialRegionIndex);
                Assert.Equal(1, Find<T2DStaticSprite>("Score9.4").MaterialRegionIndex);
                Assert.Equal(62, Find<T2DStaticSprite>("Name9.7").MaterialRegionIndex);
                Press(Harness.B);
                WaitScene("options");
                Press(Harness.B);
                WaitScene("mainMenu");
            }
        }

        [Fact]
        public void OptionsChangeTheSettingsWithinTheirBoundsAndBackSavesThem()
        {
            string folder = NewSaveFolder();
            Play<Options>(folder);
            // Read back after the run to confirm Back stored the changed settings.
            Data.GameData saved = Player.ReadSave(folder);
            Assert.Equal(4, saved.SoundVolume);
            Assert.Equal(0, saved.MusicVolume);
            Assert.True(saved.Symbol);
        }

        private class Help : Player
        {
            /// <summary>The page drawn on the tick after a press.</summary>
            private string Page()
            {
                // Waits a tick first, since the new page is drawn only on the tick after a press.
                WaitTicks(1);
                return Find<T2DStaticSprite>("HelpBackground").Material.Name;
            }

            protected override void Script()
            {
                ToMainMenu();
                Choose(300);
                WaitScene("help");
                Assert.Equal("pauseHelp1Material", Page());
                // From page 1, four Rights stop at page 4 and one Left goes back to page 3.
                for (int i = 0; i < 4; i++)
                    Press(Right);
                Assert.Equal("pauseHelp4Material", Page());
                Press(Left);
                Assert.Equal("pauseHelp3Material", Page());
                Press(Harness.B);
                WaitScene("mainMenu");
            }
        }

        [Fact]
        public void HelpTurnsItsFourPagesAndBReturns() { Play<Help>(); }
    }
}
