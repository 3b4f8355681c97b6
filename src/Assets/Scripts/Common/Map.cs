/*
 * Holds the save data for a fixed run of levels and the cumulative coin totals needed to unlock
 * each one. The constructor builds both arrays with NumberOfLevels + 1 slots, so level numbers
 * index them directly and slot 0 stands for an already-passed starting entry. Each MapLevel
 * carries its own progress and a Statistics record. MapLevel only lets CoinsCollected grow, so
 * progress can never go down.
 */
using System;
using Assets.Scripts.Common;
using UnityEngine;

namespace Assets.Scripts.Common
{
    [Serializable]
    public class Map
    {
        /// <summary>
        /// Cumulative coin threshold per level, indexed by level number; entry i adds 60% of level
        /// i's maximum coins to entry i - 1.
        /// </summary>
        public int[] CoinsRequiredToLevel;

        [NonSerialized]
        public int[] LevelMaximumCoins = new int[] {0,40,50,60,50,75,55,100,80,90,40};

        [NonSerialized]
        public static int NumberOfLevels = 10;

        [NonSerialized]
        public static float PercentCoinsRequired = .6f;

        public Map()
        {
            // Both arrays need NumberOfLevels + 1 slots, because the loop below writes indices 1
            // through NumberOfLevels inclusive.
            CoinsRequiredToLevel = new int[NumberOfLevels + 1];
            Levels = new MapLevel[NumberOfLevels + 1];
            CoinsRequiredToLevel[0] = 0;
            Levels[0] = new MapLevel()
            {
                IsPassed = true,
                MaximumCoinsInLevel = 0,
                CoinsCollected = 0,
                LevelNumber = 0
            };
            for (int i = 1; i <= NumberOfLevels; i++)
            {
                // The cast truncates each level's share before it is added. For example, level 1
                // gets 0 + (int)(40 * 0.6) = 24, level 2 gets 24 + 30 = 54, and level 3 gets 54 +
                // 36 = 90.
                CoinsRequiredToLevel[i] = CoinsRequiredToLevel[i - 1] + (int) (LevelMaximumCoins[i]*PercentCoinsRequired);
                Levels[i] = new MapLevel()
                {
                    IsPassed = false,
                    CoinsCollected = 0,
                    MaximumCoinsInLevel = -1,
                    LevelNumber = i
                };
            }

        }

        public MapLevel[] Levels { get; set; }

        public MapLevel LastLevelUnlocked
        {
            get
            {
                return Levels[1];
            }
        }

        public void PassAllLevels()
        {
            for (int i = 1; i <= NumberOfLevels; i++)
            {
                Levels[i].IsPassed = true;
                // The CoinsCollected setter ignores lower values, so a level still holding -1 as
                // its maximum keeps its current count here.
                Levels[i].CoinsCollected = Levels[i].MaximumCoinsInLevel;
                Levels[i].IsHardLevelPassed = true;
            }
        }
    }

    [Serializable]
    public class Statistics
    {
        public int HighScore { get; set; }
        public float TimeSpent { get; set; }
        public int TimesPlayed { get; set; }
        public int TotalCoins { get; set; }
        public int TimesDied { get; set; }

        public float GrindingTime { get; set; }

        public Statistics()
        {
        }
    }

    [Serializable]
    public class MapLevel
    {
        private int _coinsCollected;

        public int LevelNumber { get; set; }

        public bool IsPassed { get; set; }

        public Statistics Stats { get; set; }

        public bool IsHardLevelPassed { get; set; }

        public int CoinsCollected
        {
            get { return _coinsCollected; }
            set
            {
                // Only strictly larger values are stored, so the count never drops; assigning 5
                // after 8 leaves it at 8.
                if (_coinsCollected < value)
                {
                    _coinsCollected = value;
                }
            }
        }

        public int MaximumCoinsInLevel { get; set; }

        public MapLevel()
        {
            LevelNumber = 0;
            IsHardLevelPassed = false;
            IsPassed = false;
            CoinsCollected = 0;
            Stats = new Statistics();
        }

        public override string ToString()
        {
            return string.Format("Level: {0} | Coins {1}/{2} | Passed: {3}", LevelNumber, CoinsCollected,
                MaximumCoinsInLevel, IsPassed);
        }
    }
}
