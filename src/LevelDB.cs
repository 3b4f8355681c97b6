/*
 * Holds the level entries and derives totals from them. Secrets, coins and score thresholds are
 * summed over every entry, entries not hiding nightmare are counted, and entries are looked up by
 * scene name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Container for level databases entries for easy asset management
/// </summary>
public class LevelDB : ScriptableObject
{
    public List<LevelData> levels;


    public int TotalSecrets
    {
        get
        {
            int count = 0;
            for (int i = 0; i < levels.Count; i++)
            {
                count += levels[i].numSecrets;
            }

            return count;
        }
    }

    public int TotalCoins
    {
        get
        {
            int count = 0;
            for (int i = 0; i < levels.Count; i++)
            {
                count += levels[i].numCoins;
            }

            return count;
        }
    }
    public int TotalScores
    {
        get
        {
            int count = 0;
            for (int i = 0; i < levels.Count; i++)
            {
                // Sums each level's score threshold, not any score reached.
                count += levels[i].scoreTreshold;
            }

            return count;
        }
    }

    public int TotalNightmareLevels
    {
        get
        {
            return levels.Count(x => !x.hideNightmare);
        }
    }

    public LevelData GetLevelData(string sceneName)
    {
        // Returns the first entry whose scene name matches, or null if none does.
        return levels.Find(x => x.sceneName == sceneName);
    }

    public int GetLevelIdx(string sceneName)
    {
        // Returns -1 when no entry matches, so check before indexing levels.
        return levels.FindIndex(x => x.sceneName == sceneName);
    }
}
