using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

/// <summary>
/// Save game data container
/// </summary>
[Serializable]
public class SaveGame
{
    /// <summary>
    /// Describes all maps that are unlocked and the progress. 
    /// We store levels here instead of just information for beaten levels, to explicitly store that they're unlocked
    /// </summary>
    public List<SaveLevelData> levelSaveData = new List<SaveLevelData>();

    /// <summary>
    /// Skins unlocked since the last ClearNewSkins, kept so they can be shown as new.
    /// </summary>
    public List<int> newUnlockedArmorSkins = new List<int>();
    public List<int> newUnlockedTrailSkins = new List<int>();

    /// <summary>
    /// Current indexes of selected skins
    /// </summary>
    public int armorIdx;
    public int trailIdx;

    /// <summary>
    /// Indexes of unlocked skins
    /// </summary>
    public List<int> unlockedArmorSkins = new List<int>();
    public List<int> unlockedTrailSkins = new List<int>();

    /// <summary>
    /// Indexes of unlocked cinematics
    /// </summary>
    public List<int> unlockedCinematics = new List<int>();

    /// <summary>
    /// How many levels are passed in a row, counted from the first level
    /// </summary>
    public int PassedLevels
    {
        get
        {
            int levels = 0;

            // Counts in list order and stops at the first level with no passes, so entries with 3,
            // 1, 0 and 2 passes give 2.
            for (int i = 0; i < levelSaveData.Count; i++)
            {
                if (levelSaveData[i].passes > 0)
                {
                    levels++;
                }
                else
                {
                    break;
                }
            }

            return levels;
        }
    }

    /// <summary>
    /// Total count of all deaths over all levels
    /// </summary>
    public int Deaths
    {
        get
        {
            int d = 0;

            for (int i = 0; i < levelSaveData.Count; i++)
            {
                d += levelSaveData[i].deaths;
            }

            return d;
        }
    }

    /// <summary>
    /// Total time elapsed over all levels
    /// </summary>
    public float TotalTimePlayed
    {
        get
        {
            float t = 0f;

            for (int i = 0; i < levelSaveData.Count; i++)
            {
                t += levelSaveData[i].timePlayed;
            }

            return t;
        }
    }

    /// <summary>
    /// Total count of collected coins for all levels
    /// </summary>
    public float TotalCoinsCollected
    {
        get
        {
            // Sums each level's best coin count, not coins gathered over all runs.
            int count = 0;

            for (int i = 0; i < levelSaveData.Count; i++)
            {
                count += levelSaveData[i].maxCoinsCollected;
            }

            return count;
        }
    }

    /// <summary>
    /// Total count of all levels' unlocked secrets
    /// </summary>
    public float TotalSecretsUnlocked
    {
        get
        {
            int count = 0;

            for (int i = 0; i < levelSaveData.Count; i++)
            {
                count += levelSaveData[i].collectedSecrets.Count(x => x);
            }

            return count;
        }
    }

    /// <summary>
    /// Total count of levels where the player has beaten its score threshold
    /// </summary>
    public float TotalScoresBeaten
    {
        get
        {
            int count = 0;

            for (int i = 0; i < levelSaveData.Count; i++)
            {
                var levelData = DataProvider.Instance.levelDb.GetLevelData(levelSaveData[i].levelName);

                if (levelData != null)
                {
                    // Needs a score strictly above the threshold. Entries whose name is not a
                    // scene in the level database, such as _nm names not listed there, are
                    // skipped.
                    if (levelSaveData[i].highscore > levelData.scoreTreshold)
                    {
                        count++;
                    }
                }
            }

            return count;
        }
    }

    /// <summary>
    /// Total count of nightmare levels that have been passed
    /// </summary>
    public float TotalNightmaresPassed
    {
        get
        {
            int count = 0;

            for (int i = 0; i < levelSaveData.Count; i++)
            {
                // Nightmare entries are told apart only by the _nm suffix on their name.
                if (levelSaveData[i].levelName.EndsWith("_nm") && levelSaveData[i].passes > 0)
                {
                    count++;
                }
            }

            return count;
        }
    }

    /// <summary>
    /// Checks if there's any levels with nightmare unlocked
    /// </summary>
    public bool NightmaresUnlocked
    {
        get
        {
            // Each check goes through GetLevelData, so this adds an empty save entry for any
            // listed level that has none.
            for (int i = 0; i < DataProvider.Instance.levelDb.levels.Count; i++)
            {
                if (CheckNightmareUnlocked(DataProvider.Instance.levelDb.levels[i].sceneName))
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Finds level data by scene name, or creates a new one if non-existant
    /// </summary>
    public SaveLevelData GetLevelData(string sceneName, bool applyNightmare = true)
    {
        // With applyNightmare set and nightmare mode on, both the lookup and any new entry use the
        // name with _nm appended. SingleOrDefault throws if two entries share that name.
        var slv = levelSaveData.SingleOrDefault(x => x.levelName == sceneName + (applyNightmare && DataProvider.Instance.persistentData.nightmare ? "_nm" : string.Empty));

        // The scene must be in the level database; its secret count sizes the secrets array.
        var levelData = DataProvider.Instance.levelDb.GetLevelData(sceneName);
        if (slv == null)
        {
            slv = new SaveLevelData()
            {
                levelName = sceneName + (applyNightmare && DataProvider.Instance.persistentData.nightmare ? "_nm" : string.Empty),
                maxCoinsCollected = 0,
                highscore = 0,
                deaths = 0,
                passes = 0,
                timePlayed = 0,
                clickEfficiency = 0
            };

            slv.collectedSecrets = new bool[levelData.numSecrets];


            levelSaveData.Add(slv);
        }
        else
        {
            // Grows the flags when the database now lists more secrets, keeping the old ones: 3
            // saved flags and 5 secrets give 5 flags with the first 3 copied. The array is never
            // shrunk.
            if (slv.collectedSecrets.Length < levelData.numSecrets)
            {
                bool[] grownSecrets = new bool[levelData.numSecrets];
                slv.collectedSecrets.CopyTo(grownSecrets, 0);
                slv.collectedSecrets = grownSecrets;
            }
        }

        return slv;
    }

    public bool UnlockCinematic(int idx)
    {
        // Keeps the list free of duplicates; true only on the first unlock.
        if (!CheckCinematicUnlocked(idx))
        {
            unlockedCinematics.Add(idx);
            return true;
        }

        return false;
    }

    public bool CheckCinematicUnlocked(int idx)
    {
        return unlockedCinematics.Contains(idx);
    }

    /// <summary>
    /// Reads the plain entry, never the _nm one. Needs every coin, a score at or above the
    /// threshold and all secrets; always false when the nightmare is hidden.
    /// </summary>
    public bool CheckNightmareUnlocked(string sceneName)
    {
        var slv = GetLevelData(sceneName, false);

        var levelData = DataProvider.Instance.levelDb.GetLevelData(sceneName);

        if (!levelData.hideNightmare)
        {
            if (slv.maxCoinsCollected == levelData.numCoins && slv.highscore >= levelData.scoreTreshold &&
                slv.CollectedSecretsCount >= levelData.numSecrets)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true only when the skin was newly added; it is then also marked new.
    /// </summary>
    public bool UnlockSkin(SkinType skinType, int skinIdx)
    {
        UnityEngine.Debug.Log("Unlocking skin " + skinIdx);
        bool added = false;
        switch (skinType)
        {
            case SkinType.Armor:
                if (!unlockedArmorSkins.Contains(skinIdx))
                {
                    unlockedArmorSkins.Add(skinIdx);
                    newUnlockedArmorSkins.Add(skinIdx);
                    added = true;
                }
                break;
            case SkinType.Trail:
                if (!unlockedTrailSkins.Contains(skinIdx))
                {
                    unlockedTrailSkins.Add(skinIdx);
                    newUnlockedTrailSkins.Add(skinIdx);
                    return true;
                }
                break;
        }

        if (DataProvider.Instance && unlockedArmorSkins.Count >= DataProvider.Instance.skinDb.armors.Length)
        {
            UnifiedCloud.UnlockAchievement("fashion");
        }

        return added;
    }

    public bool CheckSkinUnlocked(SkinType skinType, int skinIdx)
    {
        switch (skinType)
        {
            case SkinType.Armor:
                if (unlockedArmorSkins.Contains(skinIdx))
                {
                    return true;
                }
                break;
            case SkinType.Trail:
                if (unlockedTrailSkins.Contains(skinIdx))
                {
                    return true;
                }
                break;
        }

        return false;
    }

    /// <summary>
    /// Clears only the new markers; unlocked skins stay unlocked.
    /// </summary>
    public void ClearNewSkins()
    {
        newUnlockedArmorSkins.Clear();
        newUnlockedTrailSkins.Clear();

    }

    public bool HasNewUnlocks()
    {
        return (newUnlockedArmorSkins.Count > 0 || newUnlockedTrailSkins.Count > 0);
    }

    public bool CheckSkinNew(SkinType skinType, int skinIdx)
    {
        switch (skinType)
        {
            case SkinType.Armor:
                if (newUnlockedArmorSkins.Contains(skinIdx))
                {
                    return true;
                }
                break;
            case SkinType.Trail:
                if (newUnlockedTrailSkins.Contains(skinIdx))
                {
                    return true;
                }
                break;
        }

        return false;
    }
}

/// <summary>
/// Container for level progress and data
/// </summary>
[Serializable]
public class SaveLevelData : ICloneable
{
    /// <summary>
    /// The scene name of the level, or name with _nm appended
    /// </summary>
    public string levelName;
    /// <summary>
    /// Highest amount of coins collected over all runs
    /// </summary>
    public int maxCoinsCollected;
    /// <summary>
    /// Highest recorded score over all runs
    /// </summary>
    public float highscore;
    /// <summary>
    /// How many deaths on this level
    /// </summary>
    public int deaths;
    /// <summary>
    /// How many times this level has been beaten
    /// </summary>
    public int passes;
    /// <summary>
    /// Total time elapsed on this level, in seconds
    /// </summary>
    public float timePlayed;
    public float clickEfficiency;
    /// <summary>
    /// Which secrets have been collected on this level
    /// </summary>
    public bool[] collectedSecrets;

    /// <summary>
    /// Returns how many secrets have been collected on this level
    /// </summary>
    public int CollectedSecretsCount
    {
        get
        {
            // Counts true flags only; the array length is the secret count from when it was last
            // sized.
            return collectedSecrets.Count(x => x);
        }
    }

    /// <summary>
    /// Copies the secrets array too, so flags on the clone change independently; collectedSecrets
    /// must not be null.
    /// </summary>
    public object Clone()
    {
        return new SaveLevelData()
        {
            levelName = levelName,
            maxCoinsCollected = maxCoinsCollected,
            highscore = highscore,
            deaths = deaths,
            passes = passes,
            timePlayed = timePlayed,
            clickEfficiency = clickEfficiency,
            collectedSecrets = (bool[])collectedSecrets.Clone()
        };
    }
}
