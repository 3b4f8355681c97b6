/*
 * Three seconds after start, walks every level in the level database. For each level the save data
 * shows as passed at least once, it posts that level's highscore to the leaderboard named after
 * the level and unlocks the achievements listed for it. It then compares save-game totals against
 * level-database totals to unlock four game-wide achievements. All of the data comes from
 * DataProvider.Instance.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class AchievementsUnlocker : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
        yield return new WaitForSeconds(3);
        for (int i = 0; i < DataProvider.Instance.levelDb.levels.Count;i++ )
        {
            var saveData = DataProvider.Instance.playerDb.saveGame.GetLevelData(DataProvider.Instance.levelDb.levels[i].sceneName, true);

            if (saveData.passes > 0)
            {
                // The score is cast to long for the leaderboard call, which runs as a separate
                // coroutine that is not waited on, so the loop moves on at once.
                StartCoroutine(UnifiedCloud.SetLeaderboardScore(saveData.levelName, (long)saveData.highscore));

                for (int j = 0; j < DataProvider.Instance.levelDb.levels[i].levelAchievements.Length;j++)
                {
                    UnifiedCloud.UnlockAchievement(DataProvider.Instance.levelDb.levels[i].levelAchievements[j]);
                }
            }
        }

        // Unlocks only when the total exactly equals the level count, so a total above the count
        // would not unlock it.
        if(DataProvider.Instance.playerDb.saveGame.TotalScoresBeaten==DataProvider.Instance.levelDb.levels.Count)
        {
            UnifiedCloud.UnlockAchievement("halloffame");
        }

        // Counts only the levels whose nightmare is not hidden, unlike the TotalNightmareLevels
        // total used in the next check.
        if(DataProvider.Instance.playerDb.saveGame.TotalNightmaresPassed == DataProvider.Instance.levelDb.levels.Count(x=>x.hideNightmare==false))
        {
            UnifiedCloud.UnlockAchievement("nomorenightmares");
        }

        if(DataProvider.Instance.playerDb.saveGame.TotalNightmaresPassed==DataProvider.Instance.levelDb.TotalNightmareLevels && DataProvider.Instance.playerDb.saveGame.TotalSecretsUnlocked== DataProvider.Instance.levelDb.TotalSecrets && DataProvider.Instance.playerDb.saveGame.TotalScoresBeaten == DataProvider.Instance.levelDb.levels.Count)
        {
            UnifiedCloud.UnlockAchievement("crownofhate");
        }

        // This check uses >= where the others need exact equality, so collecting more coins than
        // the total still unlocks it.
        if (DataProvider.Instance.playerDb.saveGame.TotalCoinsCollected>= DataProvider.Instance.levelDb.TotalCoins)
        {
            UnifiedCloud.UnlockAchievement("alltheorbs");
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
