/*
 * Keeps one GameData per storage slot and moves it to and from EasyStorage save devices as XML.
 * Slot 0 uses a shared device and slots 1 to 4 use per-player devices, all indexed by player
 * number. SaveGame and LoadGame choose the device and file name, set currentSet, and pass
 * Serialize or Deserialize to the device as a callback that reads or writes data[currentSet]. Each
 * bool-returning method catches exceptions, including out-of-range player numbers, and returns
 * false for them.
 */
#region Using Statements
using System;
using EasyStorage;
using System.Xml.Serialization;
using System.IO;
using Data;
#endregion

namespace ValreFen
{
    public class DataManager
    {
        public IAsyncSaveDevice[] SaveDevice;
        public PlayerSaveDevice[] playerSaveDevice;
        public SaveDevice sharedSaveDevice;

        private string GameName;
        private string fileName;

        /// <summary>
        /// One serializer is shared by Serialize and Deserialize, so the XML that SaveGame writes
        /// has the layout LoadGame reads.
        /// </summary>
        XmlSerializer serializer = new XmlSerializer(typeof(GameData));
        private enum AutoSaveType { None, Save, Auto };

        public GameData[] data;
        private bool[] SaveData;
        private AutoSaveType[] SavePreference;
        private bool SaveDeviceRequired;
        private bool AutoSaveOnly;
        public bool AutoSave;
        /// <summary>
        /// Slot used by the Serialize and Deserialize callbacks, holding the player of the latest
        /// SaveGame or LoadGame call.
        /// </summary>
        private int currentSet;


        public DataManager(string NameOfGame, int NumSaveDevices, 
            bool DataRequired, bool ForceAutoSave, bool SingleFileName)
        {
             EasyStorageSettings.SetSupportedLanguages(Language.English);
             // Arrays get NumSaveDevices + 1 entries so index 0 holds the shared device and player
             // numbers index directly; NumSaveDevices 2 gives slots 0, 1 and 2.
             SaveDevice = new IAsyncSaveDevice[NumSaveDevices + 1];
            playerSaveDevice = new PlayerSaveDevice[NumSaveDevices + 1];
            sharedSaveDevice = new SharedSaveDevice();
            SaveDevice[0] = sharedSaveDevice;

            // Only players 1 to 4 get a device, so with NumSaveDevices above 4 the extra slots
            // stay null and the save, load and existence checks return false for them.
            for (int i = 1; i <= NumSaveDevices; i++)
            {
                if (i == 1)
                {
                    SaveDevice[i] = new PlayerSaveDevice(Microsoft.Xna.Framework.PlayerIndex.One);
                }
                else if (i == 2)
                {
                    SaveDevice[i] = new PlayerSaveDevice(Microsoft.Xna.Framework.PlayerIndex.Two);
                }
                else if (i == 3)
                {
                    SaveDevice[i] = new PlayerSaveDevice(Microsoft.Xna.Framework.PlayerIndex.Three);
                }
                else if (i == 4)
                {
                    SaveDevice[i] = new PlayerSaveDevice(Microsoft.Xna.Framework.PlayerIndex.Four);
                }
            }


            data = new GameData[NumSaveDevices + 1];
            SaveData = new bool[NumSaveDevices + 1];
            SavePreference = new AutoSaveType[NumSaveDevices + 1];
            GameName = NameOfGame;

            // ForceAutoSave makes ResetData record Auto instead of None as each slot's save
            // preference.
            if (ForceAutoSave)
            {
                AutoSaveOnly = true;
            }

            // Without SingleFileName, fileName stays null and SaveGame and LoadGame name each
            // player's file after the player number.
            if (SingleFileName)
            {
                fileName = NameOfGame + "Data";
            }

            // Every data slot starts as a fresh GameData.
            for (int i = 0; i <= NumSaveDevices; i++)
            {
                data[i] = new GameData();
            }
        }

        private bool SetDevice(int player)
        {
            return false;
        }

        public bool ResetData(int player)
        {
            try
            {
                // A valid slot gets a fresh GameData, which discards any unsaved changes in it.
                data[player] = new GameData();

                if (AutoSaveOnly)
                {
                    SavePreference[player] = AutoSaveType.Auto;
                }
                else
                {
                    SavePreference[player] = AutoSaveType.None;
                }

                return true;
            }
            catch
            {
                Console.WriteLine("Failed to reset player " + player + "'s data - check to make sure number of players is working correctly");
                return false;
            }
        }

        public bool ResetAllData()
        {
            try
            {
                // i stays at the last index while j walks from slot 0 upward, stopping at the
                // first failure and leaving later slots untouched.
                for (int i = data.Length - 1, j = 0; j <= i; j++)
                {
                    if (!ResetData(j))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool SaveDeviceExists(int player)
        {
            try
            {
                if (SaveDevice[player] != null)
                {
                    return true;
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
        /// Looks for the fileName parameter, not the field, inside the GameName container, so
        /// callers must pass the name SaveGame would use.
        /// </summary>
        public bool SaveDataExists(int player, string fileName)
        {
            try
            {
                if (SaveDevice[player] != null)
                {
                    if(SaveDevice[player].FileExists(GameName, fileName))
                        return true;
                    else
                        return false;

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

        public bool SaveGame(int player)
        {
            try
            {
                if (SaveDevice[player] != null)
                {
                    currentSet = player;
                    // With NameOfGame "Quest" and no SingleFileName, player 2 saves to container
                    // "Quest", file "QuestData2". A true result only means the device call did not
                    // throw.
                    SaveDevice[player].Save(GameName, fileName ?? GameName + "Data" + player, Serialize);

                    return true;
                }

                else
                {
                    Console.WriteLine("Device " + player + " does not exist.");
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public bool LoadGame(int player)
        {
            try
            {
                if (SaveDevice[player] != null)
                {
                    // Deserialize runs as a callback and writes to data[currentSet], so currentSet
                    // must be this player before Load is called.
                    currentSet = player;
                    SaveDevice[player].Load(GameName, fileName ?? GameName + "Data" + player, Deserialize);

                    return true;
                }

                else
                {
                    Console.WriteLine("Device " + player + " does not exist.");
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        private void Serialize(Stream stream)
        {
            // Writes the slot currentSet names, which is set just before each device call.
            serializer.Serialize(stream, data[currentSet]);
        }

        private void Deserialize(Stream stream)
        {
            // The "as" cast gives null if the stream holds something other than GameData, and that
            // null replaces the slot.
            data[currentSet] = serializer.Deserialize(stream) as GameData;
        }
    }
}
