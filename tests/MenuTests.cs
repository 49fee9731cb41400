// Menus: launch and routing, saved progress, the store.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test begins with TestGame.Start, which points the persistent data path at a new folder
/// named with a fresh Guid, so saved prefs start empty. Restarts within one test go through
/// host.Start and reuse that folder.
/// </summary>
public class MenuTests
{
	[Fact]
	public void LaunchOpensTheMainMenuAndNextPreviousWalkTheSequence()
	{
		Host host = TestGame.Start();
		Assert.Contains("GA design: GameLaunch:Splash", Engine.Log);
		Assert.Contains("Ad: interstitial", Engine.Log);
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());
		Assert.StartsWith("MainMenu", host.OpenMenus());

		host.Run("tap btn_Play");
		Assert.Equal(GameManager.GameState.PLAYERSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetPreviousGameState());
		Assert.StartsWith("PlayerSelectionMenu", host.OpenMenus());

		// From player selection, btn_Play and then btn_Career reach level selection. Each btn_Back
		// then steps one state back along the same path, ending on the main menu.
		host.Run("tap btn_Play", "tap btn_Career");
		Assert.Equal(GameManager.GameState.LEVELSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
		host.Run("tap btn_Back");
		Assert.Equal(GameManager.GameState.PLAYERSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
		host.Run("tap btn_Back");
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void LaunchWithSoundOffMutesTheMusic()
	{
		Host host = TestGame.Start();
		Assert.False(SoundManager.Instance.BackgroundSoundSource.mute);
		// The sound flag is saved and the game relaunched, so the mute is set from the saved value
		// at launch and not from the field change alone.
		UserPrefs.isSound = false;
		UserPrefs.Save();
		host.Start();
		Assert.True(SoundManager.Instance.BackgroundSoundSource.mute);
	}

	[Fact]
	public void CoinsAndCatDataSurviveARestart()
	{
		Host host = TestGame.Start();
		Assert.Equal(Variables.totalCats, UserPrefs.catData.Count);
		// On a new save 120 added and 20 subtracted leaves 100, the balance the relaunch must read
		// back. The hat index and the first cat's unlocked flag show that per-cat entries also
		// survive Save and a restart.
		GameManager.Instance.AddCoins(120);
		GameManager.Instance.SubtractCoins(20);
		UserPrefs.catData[0].currHat = 2;
		UserPrefs.Save();

		host.Start();
		Assert.Equal(100, UserPrefs.totalCoins);
		Assert.Equal(2, UserPrefs.catData[0].currHat);
		Assert.True(UserPrefs.catData[0].catUnlocked);
	}

	// The buy popup's unlock-all button: unpaid from the start, paid only by the test's own call.
	[Fact]
	public void UnlockAllTapBuysNothingUnpaidAndUnlocksAllPlayersWhenPaid()
	{
		Host host = TestGame.Start();
		// The first tap of btn_UnlockAll has no payment queued, so it logs an IAP failure, leaves
		// the second player locked and opens no thank-you menu.
		host.Run("tap btn_Play", "wait 1", "hit Wolf_2", "tap btn_Back", "tap btn_Play", "tap btn_UnlockAll", "wait 1");
		Assert.False(UserPrefs.playerUnlockArray[1]);
		Assert.DoesNotContain("LevelThankyou", host.OpenMenus());
		Assert.Contains(Engine.Log, l => l.Contains("Store:IAP:Fail"));
		// Setting BillingService.PayNext before the retry is what makes the same tap a paid
		// purchase. That purchase unlocks every player and opens LevelThankyou.
		BillingService.PayNext = true;
		host.Run("tap btn_UnlockAll", "wait 1");
		Assert.All(UserPrefs.playerUnlockArray, Assert.True);
		Assert.Contains("LevelThankyou", host.OpenMenus());
	}

	[Fact]
	public void APaidPurchaseAddsThePackageAndThanks()
	{
		Host host = TestGame.Start();
		BillingService.PayNext = true;
		// PurchasePackage is called directly, without a menu tap. After two frames the coins equal
		// PACKAGE_2's amount, because the balance started at zero.
		GameManager.Instance.PurchasePackage(Constants.PACKAGE_2);
		host.Frames(2);
		Assert.Equal(Constants.PACKAGE_2_COINS_AMOUNT, UserPrefs.totalCoins);
		Assert.Equal(8, UserPrefs.totalGems);
		Assert.True(UserPrefs.isIgnoreAds);
		Assert.Contains("LevelThankyou", host.OpenMenus());
	}
}
