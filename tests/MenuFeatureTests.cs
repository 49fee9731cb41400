// The menus' settings, player selection, outfits, modes, ads, rate-us and social buttons through the
// host, then the rules they rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuFeatureTests
{
	/// <summary>
	/// Compares sprite names, so these checks depend on the asset names sound-on, sound-off and
	/// music-off.
	/// </summary>
	static string Icon(Host host, string name) { return host.Find(name).GetComponent<Image>().sprite.name; }

	[Fact]
	public void SettingsToggleSaveSwapIconsAndMute()
	{
		Host host = TestGame.Start();
		host.Run("tap btn_Settings");
		Assert.Equal("sound-on", Icon(host, "SoundToggle"));
		host.Run("tap SoundToggle", "tap MusicToggle", "tap RecordingToggle");
		Assert.False(UserPrefs.isSound);
		Assert.False(UserPrefs.isMusic);
		Assert.True(UserPrefs.recordEnabled);
		Assert.Equal("sound-off", Icon(host, "SoundToggle"));
		Assert.Equal("music-off", Icon(host, "MusicToggle"));
		// The music toggle off leaves the background source muted.
		Assert.True(SoundManager.Instance.BackgroundSoundSource.mute);
		host.Run("tap btn_Cancel");
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());

		// Starting the host again while isSound stays false, and the icon still shows off, checks
		// that the toggles were saved and not only held in memory.
		host.Start();
		Assert.False(UserPrefs.isSound);
		host.Run("tap btn_Settings");
		Assert.Equal("sound-off", Icon(host, "SoundToggle"));
		host.Run("tap SoundToggle");
		Assert.True(UserPrefs.isSound);
		Assert.Equal("sound-on", Icon(host, "SoundToggle"));
	}

	[Fact]
	public void WolfTapSelectsAndABuyWithEnoughCoinsUnlocks()
	{
		Host host = TestGame.Start();
		// Hitting Wolf_2 selects player index 1, and its name label comes from PLAYER_NAME at that
		// index.
		host.Run("tap btn_Play", "wait 1", "hit Wolf_2");
		Assert.Equal(1, UserPrefs.playerID);
		Assert.Contains("lbl_Name=\"" + Constants.PLAYER_NAME[1] + "\"", host.OpenMenus());
		// One coin tap pays 200 (see the rewarded-video test), so three taps give 600. The
		// purchase below needs PLAYER_PRICES[1] to be at most 600.
		host.Run("tap btn_Coins", "tap btn_Coins", "tap btn_Coins");
		Assert.Equal(600, UserPrefs.totalCoins);
		host.Run("tap btn_Back", "tap btn_Play", "tap btn_Yes");
		Assert.Equal(600 - Constants.PLAYER_PRICES[1], UserPrefs.totalCoins);
		Assert.True(UserPrefs.playerUnlockArray[1]);
		Assert.Null(host.Find("BuyPopup"));
		// After a restart both the unlock and the selection must still hold.
		host.Start();
		Assert.True(UserPrefs.playerUnlockArray[1]);
		Assert.Equal(1, UserPrefs.playerID);
	}

	[Fact]
	public void TooFewCoinsBuyNothingAndALockedPlayerPlaysAsTheFirst()
	{
		Host host = TestGame.Start();
		// One coin short of the third wolf's price, so the purchase must fail.
		GameManager.Instance.AddCoins(Constants.PLAYER_PRICES[2] - 1);
		host.Run("tap btn_Play", "wait 1", "hit Wolf_3", "tap btn_Back", "tap btn_Play", "tap btn_Yes");
		// A failed purchase lands in OUTOFCOINS and leaves the balance and the lock unchanged.
		Assert.Equal(GameManager.GameState.OUTOFCOINS, GameManager.Instance.GetCurrentGameState());
		Assert.Equal(Constants.PLAYER_PRICES[2] - 1, UserPrefs.totalCoins);
		Assert.False(UserPrefs.playerUnlockArray[2]);
		// Playing with a locked wolf selected resets playerID to 0 and keeps the selection menu
		// open.
		host.Run("tap btn_Play");
		Assert.Equal(0, UserPrefs.playerID);
		Assert.Contains("SelectionMode", host.OpenMenus());
	}

	// The toggles work after coming back from level selection; the fluffy and normal cats show the
	// saved outfit when the menu scene opens again and after a restart.
	[Fact]
	public void OutfitTogglesDressTheMenuCatsAndSave()
	{
		Host host = TestGame.Start();
		// The route through level selection and back comes first so the toggles are tried after
		// that return, where the log must show no exception.
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_Career", "tap btn_Back", "tap tgl_Hat3", "tap tgl_Glasses2", "tap tgl_Hair2");
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception"));
		// The toggle names count from 1 and the stored indices from 0: Hat3 gives currHat 2,
		// Glasses2 gives currGlasses 1, and Hair2 gives currShoes 1. Each toggle lands in a
		// different catData entry.
		Assert.Equal(2, UserPrefs.catData[2].currHat);
		Assert.Equal(1, UserPrefs.catData[0].currGlasses);
		Assert.Equal(1, UserPrefs.catData[1].currShoes);
		Assert.True(host.Find("Mermaid1/Hats/Hat3").GetComponent<MeshRenderer>().enabled);
		Assert.True(host.Find("Mermaid3/Glasses/Glasses2/Lens0").GetComponent<MeshRenderer>().enabled);
		Assert.Equal("Hair3", host.Find("Mermaid2/Hair").GetComponent<MeshRenderer>().sharedMaterial.name);
		// The summed label is hat price at index 2 plus glasses at 1 plus shoes at 1, the same
		// indices saved above.
		int coins = Constants.hatPriceCoins[2] + Constants.glassesPriceCoins[1] + Constants.shoesPriceCoins[1];
		Assert.Contains("lbl_CoinsPriceSS=\"" + coins + "\"", host.OpenMenus());
		// Choosing Hat1 hides Hat3 on Mermaid1, and here also hides Mermaid4's Glasses2 lens.
		host.Run("tap tgl_Hat1");
		Assert.False(host.Find("Mermaid1/Hats/Hat3").GetComponent<MeshRenderer>().enabled);
		Assert.False(host.Find("Mermaid4/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Glasses/Glasses2/Lens0").GetComponent<MeshRenderer>().enabled);
		// Playing a level and returning home reloads the menu scene, where Mermaid4 and Mermaid5
		// must show the saved Glasses2 lenses again.
		host.Run("tap btn_Play", "tap btn_Career", "tap btn_Play", "wait 10", "tap btn_Pause", "tap btn_Home", "wait 1");
		Assert.True(host.Find("Mermaid4/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Glasses/Glasses2/Lens0").GetComponent<MeshRenderer>().enabled);
		Assert.True(host.Find("Mermaid5/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Glasses/Glasses2/Lens1").GetComponent<MeshRenderer>().enabled);
		// After a full restart, catData[1] still holds hat 0 and the cats show Hat1 and the saved
		// glasses.
		host.Run("restart");
		Assert.Equal(0, UserPrefs.catData[1].currHat);
		Assert.True(host.Find("Mermaid4/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Hats/Hat1").GetComponent<MeshRenderer>().enabled);
		Assert.True(host.Find("Mermaid5/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Glasses/Glasses2/Lens1").GetComponent<MeshRenderer>().enabled);
	}

	// Career after free mode plays the furthest unlocked level, not free mode again.
	[Fact]
	public void FreeModeNeedsSixLevelsElseAVideoUnlocksIt()
	{
		Host host = TestGame.Start();
		// With fewer than six levels unlocked, free mode opens the unlock popup instead of
		// loading.
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_FreeMode");
		Assert.Contains("SelectionModeUnlock", host.OpenMenus());
		host.Run("tap btn_Cancel");
		Assert.DoesNotContain("SelectionModeUnlock", host.OpenMenus());
		// A watched video unlocks free mode by setting currentLevel to 18 and going straight to
		// LOADING.
		host.Run("tap btn_Play", "tap btn_FreeMode", "tap btn_Video");
		Assert.Equal(18, UserPrefs.currentLevel);
		Assert.Equal(GameManager.GameState.LOADING, GameManager.Instance.GetCurrentGameState());
		// After the restart, career must load level 0, which is kill-based, rather than level 18
		// again.
		host.Run("restart", "tap btn_Play", "tap btn_Play", "tap btn_Career", "tap btn_Play", "wait 1");
		Assert.Equal(0, UserPrefs.currentLevel);
		Assert.Equal(LevelManager.LevelType.KILL_BASED, LevelManager.levelType);

		host.Start();
		// With six levels unlocked, free mode loads without the popup.
		UserPrefs.unlockLevelsArrays[0] = 6;
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_FreeMode");
		Assert.DoesNotContain("SelectionModeUnlock", host.OpenMenus());
		Assert.Equal(GameManager.GameState.LOADING, GameManager.Instance.GetCurrentGameState());
	}

	// A video that fails opens the no-more-ads popup and grants nothing.
	[Fact]
	public void NoMoreAdsClosesOverTheUnlockPopupElseReturnsToLevelSelection()
	{
		Host host = TestGame.Start();
		// The ad failed command makes the next video fail, so neither free mode nor level 18 is
		// granted.
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_FreeMode", "ad failed", "tap btn_Video");
		Assert.Contains("NoMoreAds", host.OpenMenus());
		Assert.NotEqual(18, UserPrefs.currentLevel);
		host.Run("tap btn_CancelAds");
		Assert.DoesNotContain("NoMoreAds", host.OpenMenus());
		// Cancelling the popup opened over the unlock popup leaves the state at
		// PLAYERSELECTIONMENU.
		Assert.Equal(GameManager.GameState.PLAYERSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
		// A failed coin video pays nothing, and cancelling its popup returns to
		// LEVELSELECTIONMENU.
		host.Run("tap btn_Cancel", "ad failed", "tap btn_Coins");
		Assert.Equal(0, UserPrefs.totalCoins);
		host.Run("tap btn_CancelAds");
		Assert.Equal(GameManager.GameState.LEVELSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void RewardedVideoPaysOnceASkipPaysNothingAndCoinsUnlockALevel()
	{
		Host host = TestGame.Start();
		host.Run("tap btn_Play", "tap btn_Coins");
		Assert.Equal(200, UserPrefs.totalCoins);
		// The reward flag is cleared once paid, so a single video pays only once.
		Assert.False(Variables.isCoinReward);
		// A skipped video pays nothing and leaves the state at MAINMENU.
		host.Run("ad skipped", "tap btn_Coins");
		Assert.Equal(200, UserPrefs.totalCoins);
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());

		// Unlocking with coins raises the unlocked count from 1 to 2 for 50 coins: 200 becomes
		// 150.
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_Career", "tap btn_UnlockCoins");
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(150, UserPrefs.totalCoins);
		Assert.Equal(GameManager.GameState.LEVELSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void InterstitialsSkipTheFirstMainMenuAndStopOnceAdsAreBought()
	{
		Host host = TestGame.Start();
		// Counts every interstitial log line since start, so the expected numbers below are
		// running totals: 1 at start, 2 more for Play and Back, 1 more after the 6-second wait.
		int Ads() { return Engine.Log.Count(l => l == "Ad: interstitial"); }
		Assert.Equal(1, Ads());
		host.Run("tap btn_Play", "tap btn_Back");
		Assert.Equal(3, Ads());
		host.Run("wait 6");
		Assert.Equal(4, Ads());
		// Once ads are bought, the same Play, Back and wait adds none, so the total stays 4.
		UserPrefs.isIgnoreAds = true;
		host.Run("tap btn_Play", "tap btn_Back", "wait 6");
		Assert.Equal(4, Ads());
	}

	// Every third completed level asks for a rating, while the player has not rated.
	static Host ThirdCompletion()
	{
		Host host = TestGame.EnterLevel(0, 1);
		// The first pass plays the level as entered, and the two later passes retry it. No prompt
		// may show before the third completion.
		for (int i = 0; i < 3; i++)
		{
			if (i > 0) host.Run("tap btn_Retry", "wait 10");
			Assert.DoesNotContain("RateUs", host.OpenMenus());
			host.Run("touch Player(Clone) Civilian1", "wait 7");
		}
		Assert.Equal(GameManager.GameState.RATEUS, GameManager.Instance.GetCurrentGameState());
		return host;
	}

	[Fact]
	public void RateUsYesOpensTheStarsAndAStarOpensTheStore()
	{
		Host host = ThirdCompletion();
		// The prompt pauses the game.
		Assert.True(Variables.isPaused);
		// Choosing a star opens the store link, marks the game rated and goes on to LEVELCOMPLETE.
		host.Run("tap btn_Yes", "tap Star4", "wait 1");
		Assert.True(host.Find("FilledStars/Image4") == null);
		Assert.Contains("OpenURL: " + Constants.ANDROID_RATEUS_LINK, Engine.Log);
		Assert.True(UserPrefs.isRatesUS);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, GameManager.Instance.GetCurrentGameState());
	}

	/// <summary>
	/// Both answers must skip the store, show the complete screen and leave isRatesUS saved across
	/// a restart.
	/// </summary>
	[Theory]
	[InlineData("tap btn_No")]
	[InlineData("tap btn_Yes", "tap btn_Never")]
	public void RateUsNoAndNeverGoOnToTheCompleteScreenAndAreRemembered(params string[] answer)
	{
		Host host = ThirdCompletion();
		host.Run(answer);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, GameManager.Instance.GetCurrentGameState());
		Assert.Contains("LevelComplete", host.OpenMenus());
		Assert.DoesNotContain("RateUs", host.OpenMenus());
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("OpenURL"));
		host.Start();
		Assert.True(UserPrefs.isRatesUS);
	}

	// Signed out, the button asks for a sign-in (refused); signed in (granted by the test), it opens the tweet dialog.
	[Fact]
	public void TwitterGivesOneGemOnceEverAndPostsOnceSignedIn()
	{
		Host host = TestGame.Start();
		// Two taps pay a single gem. With the login refused by default, no tweet popup opens.
		host.Run("tap btn_Twitter", "tap btn_Twitter");
		Assert.Equal(1, UserPrefs.totalGems);
		Assert.Contains("Twitter: login refused", Engine.Log);
		Assert.DoesNotContain("TweetPopup", host.OpenMenus());
		host.Start();
		// GrantNextLogin makes the next sign-in succeed. The gem total still stays 1 after the
		// restart, so the gem is paid once ever.
		Twitter.GrantNextLogin = true;
		host.Run("tap btn_Twitter", "tap btn_Twitter");
		Assert.Equal(1, UserPrefs.totalGems);
		Assert.Contains("TweetPopup", host.OpenMenus());
		host.Run("tap btnPostTweet");
		Assert.Contains("Twitter: posted: Playing as the bull!", Engine.Log);
		Assert.DoesNotContain("TweetPopup", host.OpenMenus());
		// The cross closes the popup without posting.
		host.Run("tap btn_Twitter", "tap btnCross");
		Assert.DoesNotContain("TweetPopup", host.OpenMenus());
	}

	[Fact]
	public void LeaderboardsAndAchievementsReachTheGamesService()
	{
		Host host = TestGame.Start();
		// Signed out, the leaderboard is not shown and the achievements sign-in is refused. Both
		// outcomes appear only as log lines.
		host.Run("tap btn_Leaderboard", "tap btn_Achievements");
		Assert.Contains("GC: leaderboard not shown, not signed in", Engine.Log);
		Assert.Contains("GamesService: sign-in refused", Engine.Log);
		UserPrefs.isRatesUS = true;
		// The score reaches the games service even while signed out, but the achievement for
		// ACIDSUPPORTER is refused.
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
		// The splash design event is already logged at start, and the business and error events
		// follow it in call order.
		Assert.Equal(new[] { "design: GameLaunch:Splash", "business: Store USD 99", "error: warning low memory" }, GA.Events);
		// With isAmazonBuild set, neither the wolf selection nor the business event adds anything,
		// so the count stays 3.
		UserPrefs.isAmazonBuild = true;
		host.Run("tap btn_Play", "wait 1", "hit Wolf_2");
		GAManager.Instance.LogBusinessEvent("Store", "USD", 99);
		Assert.Equal(3, GA.Events.Count);
	}
}
