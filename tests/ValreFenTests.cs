/*
 * Exercises three game services under xUnit: ControllerManager's mapping of pad numbers and its
 * any-key poll, PlayerManager's answers when nobody is signed in, and DataManager's per-player
 * saving, loading and resetting. The any-key check runs as a Driver script handed to Harness.Play.
 * The save tests point XDG_DATA_HOME at a fresh folder from Harness.NewSaveFolder before building
 * a DataManager, so each test starts with no saves on disk.
 */
using Data;
using GarageGames.Torque.GameUtil;
using ValreFen;
using Xunit;
using Players = GarageGames.Torque.Sim.PlayerManager;

namespace Tests
{
    public class ControllerManagerTests
    {
        [Fact]
        public void PadNumbersOneToFourBecomeDeviceIndicesAndOthersKeepTheChoice()
        {
            ControllerManager controllers = new ControllerManager();
            Assert.Equal(0, controllers.OnlyController);
            // Pad 3 becomes device index 2. The 5 and 0 below lie outside 1 to 4, so the index
            // stays 2.
            controllers.SetOnlyController(3);
            Assert.Equal(2, controllers.OnlyController);
            controllers.SetOnlyController(5);
            controllers.SetOnlyController(0);
            Assert.Equal(2, controllers.OnlyController);

            // No pad is plugged in here, so none counts, and slot 0 never does.
            controllers.PlugInUnplugControllers();
            Assert.False(controllers.MultipleControllersPluggedIn());
            Assert.False(controllers.ControllerXPluggedIn(0));
        }

        /// <summary>
        /// Holds its checks in Script, which runs inside the game that Main starts. Key reports one
        /// more than the device index of the last pad pressed: A on device 2 gives 3, and Start on
        /// device 0 gives 1.
        /// </summary>
        private class AnyKeyDriver : Driver
        {
            private readonly ControllerManager _controllers = new ControllerManager();

            public override bool Templates { get { return false; } }

            public override void Main() { new TorqueGame().Run(); }

            protected override void Script()
            {
                GarageGames.Torque.Sim.InputMap map = Players.Instance.GetPlayer(0).InputMap;
                _controllers.SetAnyKey(map);
                Press(Harness.A, device: 2);
                Assert.Equal(3, _controllers.Key);
                Press(Harness.Start, device: 0);
                Assert.Equal(1, _controllers.Key);

                // A new poll starts from 0, and an unbound pad presses nothing.
                _controllers.SetAnyKey(map);
                // After Unbind(3, map), a press of B on device 3 leaves Key at its reset value of
                // 0.
                _controllers.Unbind(3, map);
                Press(Harness.B, device: 3);
                Assert.Equal(0, _controllers.Key);
            }
        }

        [Fact]
        public void AnyKeyRecordsWhichPadPressed()
        {
            Harness.Play<AnyKeyDriver>();
        }
    }

    public class PlayerManagerTests
    {
        [Fact]
        public void NobodySignedInIsNotSignedInAndMayNotPurchase()
        {
            // The static controller manager is set before the PlayerManager is built. Player 1 has
            // nobody signed in, so both queries return false.
            FBEngine.controllerManager = new ControllerManager();
            PlayerManager players = new PlayerManager();
            Assert.False(players.PlayerSignedIn(1));
            Assert.False(players.PurchaseAllowed(1));
        }
    }

    public class DataManagerTests
    {
        [Fact]
        public void APlayersSaveLoadsBackIntoThatPlayersSlot()
        {
            System.Environment.SetEnvironmentVariable("XDG_DATA_HOME", Harness.NewSaveFolder());
            // The arguments are a name, 4 players and three flags. A true last flag gives every
            // player a file named GameData, yet existence is still checked per player, so player 3
            // finds none after player 2 saves.
            DataManager manager = new DataManager("Game", 4, false, false, true);
            Assert.False(manager.SaveDataExists(2, "GameData"));

            manager.data[2].PlayerName = "Two";
            manager.data[2].MusicVolume = 1;
            Assert.True(manager.SaveGame(2));
            Assert.True(manager.SaveDataExists(2, "GameData"));
            Assert.False(manager.SaveDataExists(3, "GameData"));

            // Another player's save in between must not draw the load into its slot.
            manager.data[2] = new GameData();
            Assert.True(manager.SaveGame(1));
            Assert.True(manager.LoadGame(2));
            Assert.Equal("Two", manager.data[2].PlayerName);
            Assert.Equal(1, manager.data[2].MusicVolume);
            Assert.Equal("No Name", manager.data[1].PlayerName);

            // Without a single file name, each player's file is named after the player number.
            DataManager perPlayer = new DataManager("Game", 4, false, false, false);
            perPlayer.data[3].PlayerName = "Three";
            Assert.True(perPlayer.SaveGame(3));
            Assert.True(perPlayer.SaveDataExists(3, "GameData3"));
            perPlayer.data[3] = new GameData();
            Assert.True(perPlayer.LoadGame(3));
            Assert.Equal("Three", perPlayer.data[3].PlayerName);
        }

        [Fact]
        public void ResetRestoresDefaultsAndAPlayerOutOfRangeIsRefused()
        {
            System.Environment.SetEnvironmentVariable("XDG_DATA_HOME", Harness.NewSaveFolder());
            DataManager manager = new DataManager("Game", 4, false, false, true);
            // These values are changed so the reset can be seen: SoundVolume returns to 3 and
            // level 5 becomes unavailable again.
            manager.data[1].SoundVolume = 0;
            manager.data[3].AvailableLevel[5] = true;
            Assert.True(manager.ResetAllData());
            Assert.Equal(3, manager.data[1].SoundVolume);
            Assert.False(manager.data[3].AvailableLevel[5]);

            // Player numbers run up to 4 here. Player 5 is refused by every call, and each one
            // returns false instead of throwing.
            Assert.True(manager.SaveDeviceExists(4));
            Assert.False(manager.SaveDeviceExists(5));
            Assert.False(manager.ResetData(5));
            Assert.False(manager.SaveGame(5));
            Assert.False(manager.LoadGame(5));
            Assert.False(manager.SaveDataExists(5, "GameData"));
            // Nothing was saved for player 4, so there is nothing to load.
            Assert.False(manager.LoadGame(4));
        }
    }
}
