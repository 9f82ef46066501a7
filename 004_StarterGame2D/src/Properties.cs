/*
 * Holds the game's shared enums and global static state: bubble colors, the current game state
 * that gates Bubble's timeout count, the game type, level counters, score and a timer split into
 * minutes, seconds and milliseconds.
 */
using System;
using GarageGames.Torque.Core;
namespace StarterGame2D
{
    public static class Properties
    {
        public enum BubbleColor
        {
            None,
            /// <summary>
            /// Empty is an alias for None; both have the value 0.
            /// </summary>
            Empty = None,
            Red,
            Blue,
            Green,
            Yellow,
            Purple,
            Orange,
            Teal,
            Fuschia,
            Black,
            White,
            Clear,
            Rainbow,
            Solid,
            Permanent,
            Bomb
        }
        public enum GameState
        {
            Menu,
            Gameplay,
            Pause,
            LevelStart,
            LevelEnd,
            GameOver
        }
        public enum GameType
        {
            /// <summary>
            /// Puzzle starts at 1, so the default value 0 names no GameType member.
            /// </summary>
            Puzzle = 1,
            TimeAttack,
            Endless
        }
        public static GameState State = GameState.Menu;
        public static GameType Type = GameType.Puzzle;
        public static int EndlessLevel = 0;
        public static bool AutoSave = false;
        public static int CurrentLevel = 1;
        public static int Score = 0;
        public static int time3; //miliseconds
        public static int time2 = 6; //seconds
        public static int time1; //minutes
    }
}
