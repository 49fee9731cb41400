// Menu jobs 3-6 and 8-12 through the host, then the rules they rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuJobTests
{
	// The main menu's own listener (absent) opens the settings state; SubMenuManager shows its panel.
	static void OpenSettings(Host host)
	{
		GameManager.Instance.ChangeState(GameManager.GameState.LEVELSETTINGS);
		host.Frames(2);
	}

	static string Icon(Host host, string name) { return host.Find(name).GetComponent<Image>().sprite.name; }

	[Fact]
	public void SettingsToggleSaveSwapIconsAndMute()
	{
		Host host = TestGame.Start();
		OpenSettings(host);
		Assert.Equal("sound-on", Icon(host, "SoundToggle"));
		host.Run("tap SoundToggle", "tap MusicToggle", "tap RecordingToggle");
		Assert.False(UserPrefs.isSound);
		Assert.False(UserPrefs.isMusic);
		Assert.True(UserPrefs.recordEnabled);
		Assert.Equal("sound-off", Icon(host, "SoundToggle"));
		Assert.Equal("music-off", Icon(host, "MusicToggle"));
		Assert.True(SoundManager.Instance.BackgroundSoundSource.mute);
		host.Run("tap btn_Cancel");
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());

		host.Start();
		Assert.False(UserPrefs.isSound);
		OpenSettings(host);
		Assert.Equal("sound-off", Icon(host, "SoundToggle"));
		host.Run("tap SoundToggle");
		Assert.True(UserPrefs.isSound);
		Assert.Equal("sound-on", Icon(host, "SoundToggle"));
	}

	[Fact]
	public void WolfTapSelectsAndABuyWithEnoughCoinsUnlocks()
	{
		Host host = TestGame.Start();
		host.Run("tap btn_Play", "wait 1", "hit Wolf_2");
		Assert.Equal(1, UserPrefs.playerID);
		Assert.Contains("lbl_Name=\"" + Constants.PLAYER_NAME[1] + "\"", host.OpenMenus());
		host.Run("tap btn_Coins", "tap btn_Coins", "tap btn_Coins");
		Assert.Equal(600, UserPrefs.totalCoins);
		host.Run("tap btn_Back", "tap btn_Play", "tap btn_Yes");
		Assert.Equal(600 - Constants.PLAYER_PRICES[1], UserPrefs.totalCoins);
		Assert.True(UserPrefs.playerUnlockArray[1]);
		Assert.Null(host.Find("BuyPopup"));
		host.Start();
		Assert.True(UserPrefs.playerUnlockArray[1]);
		Assert.Equal(1, UserPrefs.playerID);
	}

	[Fact]
	public void TooFewCoinsBuyNothingAndALockedPlayerPlaysAsTheFirst()
	{
		Host host = TestGame.Start();
		GameManager.Instance.AddCoins(Constants.PLAYER_PRICES[2] - 1);
		host.Run("tap btn_Play", "wait 1", "hit Wolf_3", "tap btn_Back", "tap btn_Play", "tap btn_Yes");
		Assert.Equal(GameManager.GameState.OUTOFCOINS, GameManager.Instance.GetCurrentGameState());
		Assert.Equal(Constants.PLAYER_PRICES[2] - 1, UserPrefs.totalCoins);
		Assert.False(UserPrefs.playerUnlockArray[2]);
		host.Run("tap btn_Play");
		Assert.Equal(0, UserPrefs.playerID);
		Assert.Contains("SelectionMode", host.OpenMenus());
	}

	[Fact]
	public void OutfitTogglesDressTheMenuCatsAndSave()
	{
		Host host = TestGame.Start();
		host.Run("tap btn_Play", "tap tgl_Hat3", "tap tgl_Glasses2", "tap tgl_Hair2");
		Assert.Equal(2, UserPrefs.catData[2].currHat);
		Assert.Equal(1, UserPrefs.catData[0].currGlasses);
		Assert.Equal(1, UserPrefs.catData[1].currShoes);
		Assert.True(host.Find("Mermaid1/Hats/Hat3").GetComponent<MeshRenderer>().enabled);
		Assert.True(host.Find("Mermaid3/Glasses/Glasses2/Lens0").GetComponent<MeshRenderer>().enabled);
		Assert.Equal("Hair3", host.Find("Mermaid2/Hair").GetComponent<MeshRenderer>().sharedMaterial.name);
		int coins = Constants.hatPriceCoins[2] + Constants.glassesPriceCoins[1] + Constants.shoesPriceCoins[1];
		Assert.Contains("lbl_CoinsPriceSS=\"" + coins + "\"", host.OpenMenus());
		host.Run("tap tgl_Hat1");
		Assert.False(host.Find("Mermaid1/Hats/Hat3").GetComponent<MeshRenderer>().enabled);
		host.Start();
		Assert.Equal(0, UserPrefs.catData[1].currHat);
	}

	[Fact]
	public void FreeModeNeedsSixLevelsElseAVideoUnlocksIt()
	{
		Host host = TestGame.Start();
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_FreeMode");
		Assert.Contains("SelectionModeUnlock", host.OpenMenus());
		host.Run("tap btn_Cancel");
		Assert.DoesNotContain("SelectionModeUnlock", host.OpenMenus());
		host.Run("tap btn_Play", "tap btn_FreeMode", "tap btn_Video");
		Assert.Equal(18, UserPrefs.currentLevel);
		Assert.Equal(GameManager.GameState.LOADING, GameManager.Instance.GetCurrentGameState());

		host.Start();
		UserPrefs.unlockLevelsArrays[0] = 6;
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_FreeMode");
		Assert.DoesNotContain("SelectionModeUnlock", host.OpenMenus());
		Assert.Equal(GameManager.GameState.LOADING, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void NoMoreAdsClosesOverTheUnlockPopupElseReturnsToLevelSelection()
	{
		Host host = TestGame.Start();
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_FreeMode");
		Object.Instantiate(Resources.Load("uGUIMenus/NoMoreAds"));
		host.Run("tap btn_CancelAds");
		Assert.DoesNotContain("NoMoreAds", host.OpenMenus());
		Assert.Equal(GameManager.GameState.PLAYERSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
		host.Run("tap btn_Cancel");
		Object.Instantiate(Resources.Load("uGUIMenus/NoMoreAds"));
		host.Run("tap btn_CancelAds");
		Assert.Equal(GameManager.GameState.LEVELSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void RewardedVideoPaysOnceASkipPaysNothingAndCoinsUnlockALevel()
	{
		Host host = TestGame.Start();
		host.Run("tap btn_Play", "tap btn_Coins");
		Assert.Equal(200, UserPrefs.totalCoins);
		Assert.False(Variables.isCoinReward);
		UnityAdsHelper.nextResult = "skipped";
		host.Run("tap btn_Coins");
		Assert.Equal(200, UserPrefs.totalCoins);
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());

		host.Run("tap btn_Play", "tap btn_Play", "tap btn_Career", "tap btn_UnlockCoins");
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(150, UserPrefs.totalCoins);
		Assert.Equal(GameManager.GameState.LEVELSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void InterstitialsSkipTheFirstMainMenuAndStopOnceAdsAreBought()
	{
		Host host = TestGame.Start();
		int Ads() { return Engine.Log.Count(l => l == "Ad: interstitial"); }
		Assert.Equal(1, Ads());
		host.Run("tap btn_Play", "tap btn_Back");
		Assert.Equal(3, Ads());
		host.Run("wait 6");
		Assert.Equal(4, Ads());
		UserPrefs.isIgnoreAds = true;
		host.Run("tap btn_Play", "tap btn_Back", "wait 6");
		Assert.Equal(4, Ads());
	}

	[Fact]
	public void RateUsYesOpensTheStarsAndAStarOpensTheStore()
	{
		Host host = TestGame.Start();
		new GameObject("GameLogic") { tag = "Manager" }.AddComponent<PauseResume>();
		GameManager.Instance.ChangeState(GameManager.GameState.RATEUS);
		host.Frames(2);
		Assert.True(Variables.isPaused);
		host.Run("tap btn_Yes", "tap Star4", "wait 1");
		Assert.True(host.Find("FilledStars/Image4") == null);
		Assert.Contains("OpenURL: " + Constants.ANDROID_RATEUS_LINK, Engine.Log);
		Assert.True(UserPrefs.isRatesUS);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void RateUsNoAndNeverAreRemembered()
	{
		Host host = TestGame.Start();
		new GameObject("GameLogic") { tag = "Manager" }.AddComponent<PauseResume>();
		GameManager.Instance.ChangeState(GameManager.GameState.RATEUS);
		host.Run("tap btn_No");
		Assert.True(UserPrefs.isRatesUS);
		Assert.False(Variables.isPaused);
		host.Start();
		Assert.True(UserPrefs.isRatesUS);
		Object.Instantiate(Resources.Load("uGUIMenus/LevelRateUs"));
		host.Run("tap btn_Never");
		Assert.True(Variables.neverRateUs);
		Assert.DoesNotContain("LevelRateUs", host.OpenMenus());
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("OpenURL"));
	}

	[Fact]
	public void TwitterGivesOneGemOnceEverAndLoginIsRefused()
	{
		Host host = TestGame.Start();
		host.Run("tap btn_Twitter", "tap btn_Twitter");
		Assert.Equal(1, UserPrefs.totalGems);
		Assert.Contains("Twitter: login refused", Engine.Log);
		Assert.DoesNotContain("TweetPopup", host.OpenMenus());
		host.Start();
		host.Run("tap btn_Twitter");
		Assert.Equal(1, UserPrefs.totalGems);
	}

	[Fact]
	public void LeaderboardsAndAchievementsReachTheGamesService()
	{
		Host host = TestGame.Start();
		host.Run("tap btn_Leaderboard", "tap btn_Achievements");
		Assert.Contains("GC: leaderboard not shown, not signed in", Engine.Log);
		Assert.Contains("GamesService: sign-in refused", Engine.Log);
		UserPrefs.isRatesUS = true;
		GameManager.Instance.SubmitScore(40, 300);
		GameManager.Instance.SubmitAchievement();
		Assert.Contains(Engine.Log, l => l.StartsWith("GamesService: score 40 for " + Constants.LEADERBOARD_ID));
		Assert.Contains(Engine.Log, l => l == "GamesService: achievement " + Constants.ACIDSUPPORTER + " refused, not signed in");
	}

	[Fact]
	public void AnalyticsReachGAExceptInAnAmazonBuild()
	{
		Host host = TestGame.Start();
		GAManager.Instance.LogBusinessEvent("Store", "USD", 99);
		GAManager.Instance.LogErrorEvent(GA_Error.SeverityType.warning, "low memory");
		Assert.Equal(new[] { "design: GameLaunch:Splash", "business: Store USD 99", "error: warning low memory" }, GA.Events);
		UserPrefs.isAmazonBuild = true;
		host.Run("tap btn_Play", "wait 1", "hit Wolf_2");
		GAManager.Instance.LogBusinessEvent("Store", "USD", 99);
		Assert.Equal(3, GA.Events.Count);
	}
}
