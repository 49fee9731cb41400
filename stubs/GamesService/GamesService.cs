// Stand-in for the platform's games service: sign-in always refuses; nothing is shown or posted.
using System;
using UnityEngine;

public static class GamesService
{
	// Nobody is ever signed in.
	public static bool IsSignedIn { get { return false; } }

	public static void SignIn(Action<bool> callback)
	{
		Debug.Log("GamesService: sign-in refused");
		callback(false);
	}

	public static void ShowLeaderboard(string leaderboardId) { Debug.Log("GamesService: leaderboard " + leaderboardId + " refused, not signed in"); }

	public static void ShowAchievements() { Debug.Log("GamesService: achievements refused, not signed in"); }

	// Answers (leaderboard id, accepted).
	public static void ReportScore(string leaderboardId, long score, Action<string, bool> callback)
	{
		Debug.Log("GamesService: score " + score + " for " + leaderboardId + " refused, not signed in");
		callback(leaderboardId, false);
	}

	// Answers (achievement id, accepted).
	public static void ReportAchievement(string achievementId, Action<string, bool> callback)
	{
		Debug.Log("GamesService: achievement " + achievementId + " refused, not signed in");
		callback(achievementId, false);
	}
}
