using UnityEngine;

/// <summary>
/// Leaderboards and achievements through the platform's games service. Showing a board asks the
/// player to sign in first; submissions go to the service, which refuses them while signed out.
/// </summary>
public class GCManager : SingeltonBase<GCManager>
{
	public void GoogleSignIn()
	{
		GamesService.SignIn(OnSignIn);
	}

	void OnSignIn(bool signedIn)
	{
		Debug.Log(signedIn ? "GC: signed in" : "GC: sign-in failed");
	}

	public void ShowLeaderBoard()
	{
		if (SignedIn("leaderboard"))
		{
			GamesService.ShowLeaderboard(Constants.LEADERBOARD_ID);
		}
	}

	public void ShowAchievements()
	{
		if (SignedIn("achievements"))
		{
			GamesService.ShowAchievements();
		}
	}

	bool SignedIn(string what)
	{
		if (!GamesService.IsSignedIn)
		{
			GoogleSignIn();
		}
		if (GamesService.IsSignedIn)
		{
			return true;
		}
		Debug.Log("GC: " + what + " not shown, not signed in");
		return false;
	}

	public void ValidateScore(long score, long coins)
	{
		GamesService.ReportScore(Constants.LEADERBOARD_ID, score, OnReported);
		GamesService.ReportScore(Constants.LIDTHEBENEFACTOR, coins, OnReported);
	}

	/// <summary>
	/// Reports each achievement that the saved progress has earned.
	/// </summary>
	public void ValidateAchievement()
	{
		if (UserPrefs.gemAwardedOnTwitterShare)
		{
			GamesService.ReportAchievement(Constants.ACIDTWITTERANNOUNCER, OnReported);
		}
		if (UserPrefs.isRatesUS)
		{
			GamesService.ReportAchievement(Constants.ACIDSUPPORTER, OnReported);
		}
		if (UserPrefs.isCoinsPurchsed)
		{
			GamesService.ReportAchievement(Constants.ACIDMANOFMEANS, OnReported);
		}
	}

	void OnReported(string id, bool accepted)
	{
		Debug.Log("GC: " + id + (accepted ? " submitted" : " not submitted"));
	}
}
