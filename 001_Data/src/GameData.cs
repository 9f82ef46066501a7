namespace Data
{
    /// <summary>
    /// Holds settings, score tables and level unlock flags; the constructor gives every field a
    /// default value.
    /// </summary>
    public class GameData
    {
        public int SoundVolume;
        public int MusicVolume;
        public bool GoodScreen;
        public bool Symbol;
        public int[] HighScore;
        public string[] Name;
        public int[] TimeAttackHighScore;
        public string[] TimeAttackName;
        public bool[] AvailableLevel;
        public string PlayerName="No Name";
        public GameData()
        {
            SoundVolume = 3;
            MusicVolume = 3;
            GoodScreen = false;
            Symbol = false;
            // Creates 66 flags; only index 1 is set true, and all the others stay false.
            AvailableLevel = new bool[66];
            AvailableLevel[1] = true;
            HighScore = new int[10];
            TimeAttackHighScore = new int[10];

            int s = 1000;
            // Both tables get the same ascending defaults: index 0 holds 1000, index 4 holds 5000
            // and index 9 holds 10000.
            for (int i = 0; i <= 9; i++)
            {
                HighScore[i] = s * (i+1);
                TimeAttackHighScore[i] = s * (i+1);
            }
         
            Name = new string[10];
            TimeAttackName = new string[10];
            // Each of the ten score slots gets a matching "No Name" entry at the same index.
            for (int i = 0; i <= 9; i++)
            {
                Name[i] = "No Name";
                TimeAttackName[i] = "No Name";
            }
           

        }
    }
}
