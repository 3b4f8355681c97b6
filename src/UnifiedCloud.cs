/*
 * Sends achievements, stats and leaderboard scores to Steam through SteamProvider's client, and
 * skips the call whenever that client is null. SetLeaderboardScore is a coroutine, so callers must
 * run it with StartCoroutine; it reports failures only through Debug.Log.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facepunch.Steamworks;
using Facepunch.Steamworks.Callbacks;

public class UnifiedCloud {
	private static Leaderboard.AddScoreCallback successScoreCallback;
	private static Facepunch.Steamworks.Callbacks.FailureCallback failureScoreCallback;
	
	public static void UnlockAchievement(string achievement)
	{
		if (SteamProvider.Instance.Client != null)
		{
			SteamProvider.Instance.Client.Achievements.Trigger(achievement, true);
		}
	}
		
	/// <summary>
	/// Only statName and value reach Stats.Set, with true passed as its final argument.
	/// </summary>
	public static void SetStat(string statName, int value, string achievement, int unlockAchievementVal)
	{
		if (SteamProvider.Instance.Client != null)
		{
			SteamProvider.Instance.Client.Stats.Set(statName, value, true);
		}
	}
	
	public static void SetStat(string statName, float value, string achievement, int unlockAchievementVal = 0)
	{
		if (SteamProvider.Instance.Client != null)
		{
			SteamProvider.Instance.Client.Stats.Set(statName, value, true);
		}
	}
	
	public static IEnumerator SetLeaderboardScore(string leaderboard, long score)
	{
		if (SteamProvider.Instance.Client == null)
			yield break;
		var steamLeaderboard = SteamProvider.Instance.Client.GetLeaderboard(leaderboard, Client.LeaderboardSortMethod.Descending, Client.LeaderboardDisplayType.Numeric);
		
		int polls = 0;
		// Pumps Client.Update between checks; 100 polls at 0.1 seconds each gives up after about
		// 10 seconds.
		while (!steamLeaderboard.IsValid && polls < 100)
		{
			SteamProvider.Instance.Client.Update();
			yield return new WaitForSeconds(0.1f);

			polls ++;
		}

		if (steamLeaderboard.IsValid)
		{
			// AddScore receives an int, so a long score outside the int range does not keep its
			// value after the cast.
			steamLeaderboard.AddScore(true, (int)score, null, onSuccess, onFailure);
		}
		else
		{
			// Reached when all 100 polls run out before the leaderboard becomes valid.
			Debug.Log("Leaderboard not valid: " + leaderboard);
		}
	}

	static void onFailure(Facepunch.Steamworks.Callbacks.Result reason)
	{
		Debug.Log("Failed to set score: " + reason);
	}

	static void onSuccess(Facepunch.Steamworks.Leaderboard.AddScoreResult result)
	{

	}
}
