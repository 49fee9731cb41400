// Stand-in for the platform's games service: sign-in always refuses; nothing is posted.
using System;
using UnityEngine;

public static class GamesService
{
	// Only a sign-in could set it, and every sign-in is refused.
	static bool signedIn = false;

	public static bool IsSignedIn { get { return signedIn; } }

	public static void SignIn(Action<bool> callback)
	{
		Debug.Log("GamesService: sign-in refused");
		callback(signedIn);
	}

	public static void ShowLeaderboard(string leaderboardId)
	{
		Debug.Log(signedIn ? "GamesService: leaderboard " + leaderboardId : "GamesService: leaderboard refused, not signed in");
	}

	public static void ShowAchievements()
	{
		Debug.Log(signedIn ? "GamesService: achievements" : "GamesService: achievements refused, not signed in");
	}

	// Answers (leaderboard id, accepted).
	public static void ReportScore(string leaderboardId, long score, Action<string, bool> callback)
	{
		Debug.Log("GamesService: score " + score + " for " + leaderboardId + (signedIn ? "" : " refused, not signed in"));
		callback(leaderboardId, signedIn);
	}

	// Answers (achievement id, accepted).
	public static void ReportAchievement(string achievementId, Action<string, bool> callback)
	{
		Debug.Log("GamesService: achievement " + achievementId + (signedIn ? "" : " refused, not signed in"));
		callback(achievementId, signedIn);
	}
}
