// Level jobs: level start (13), civilians to the target (15), timer and level end (17, 18), pause (19).
using UnityEngine;
using Xunit;

public class LevelTests
{
	// Saved progress picks the level; the menus lead into it (main menu, player, career, level).
	static Host Enter(int level, int unlocked, float wait = 10)
	{
		Host host = TestGame.Start();
		UserPrefs.currentLevel = level;
		UserPrefs.unlockLevelsArrays[0] = unlocked;
		UserPrefs.Save();
		host.Start();
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_Career", "tap btn_Play", "wait " + wait);
		return host;
	}

	static GameManager.GameState State() { return GameManager.Instance.GetCurrentGameState(); }

	[Fact]
	public void LevelZeroShowsItsLevelBriefsThePlayerAndHandsOverTheBull()
	{
		Host host = Enter(0, 1, 7);
		Assert.Equal(LevelManager.LevelType.KILL_BASED, LevelManager.levelType);
		Assert.True(host.Find("Level0").activeSelf);
		Assert.NotNull(host.Find("Civilian1"));
		Assert.Null(host.Find("ArenaCivilian1"));
		GameObject bull = GameObject.FindWithTag("Player");
		Assert.Equal(host.Find("SpawnPosition0").transform.position, bull.transform.position);
		Assert.Contains("lbl_Mission=\"Kill 1 human, standing in front of you.\"", host.OpenMenus());
		Assert.True(Variables.isPaused);
		Assert.False(bull.GetComponent<PlayerController>().enabled);

		host.Run("wait 3");
		Assert.False(Variables.isPaused);
		Assert.DoesNotContain("MissionTypeWriter", host.OpenMenus());
		Assert.True(bull.GetComponent<PlayerController>().enabled);
		host.Run("joystick 0 1", "wait 1", "joystick 0 0");
		Assert.True(bull.transform.position.z > 10);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void KillingTheTargetCompletesTheLevelAndUnlocksTheNext()
	{
		Host host = Enter(0, 1);
		host.Run("touch Player(Clone) Civilian1");
		Assert.Equal(1, LevelManager.killCount.civilianKillCount);
		Assert.Contains("txt_HumansKilled=\"1\"", host.OpenMenus());
		host.Run("wait 7");
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State());
		Assert.Contains("LevelComplete", host.OpenMenus());
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(Constants.CHALLENGE_REWARD, UserPrefs.totalCoins);

		host.Run("tap btn_Next", "wait 10");
		Assert.Equal(1, UserPrefs.currentLevel);
		Assert.True(host.Find("Level1").activeSelf);
		Assert.Equal(GameManager.GameState.GAMEPLAY, State());
	}

	[Fact]
	public void ATimeBasedLevelFailsWhenTheTimerRunsOutAndRetryReplaysIt()
	{
		Host host = Enter(3, 4);
		Assert.Equal(LevelManager.LevelType.TIME_BASED, LevelManager.levelType);
		host.Run("wait 30");
		Assert.Equal(GameManager.GameState.GAMEPLAY, State());
		host.Run("wait 23");
		Assert.Equal(GameManager.GameState.LEVELFAIL, State());
		Assert.Contains("GA design: GamePlay:LevelFailed4", Engine.Log);

		host.Run("tap btn_Retry", "wait 2");
		Assert.Equal(GameManager.GameState.GAMEPLAY, State());
		Assert.Equal(3, UserPrefs.currentLevel);
		Assert.DoesNotContain("LevelFail", host.OpenMenus());
	}

	[Fact]
	public void PauseFreezesTimeResumeRestoresItAndHomeLeavesTheLevel()
	{
		Host host = Enter(0, 1);
		host.Run("tap btn_Pause");
		Assert.Equal(GameManager.GameState.PAUSEMENU, State());
		Assert.Contains("LevelExit", host.OpenMenus());
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Variables.isPaused);

		host.Run("tap btn_Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Variables.isPaused);
		Assert.Equal(GameManager.GameState.GAMEPLAY, State());

		host.Run("tap btn_Pause", "tap btn_Home", "wait 1");
		Assert.Equal(Constants.SCENE_MENU, Application.loadedLevelName);
		Assert.Equal(GameManager.GameState.MAINMENU, State());
		Assert.Equal(1f, Time.timeScale);
	}

	// Level 2 (kill-based, target 2 civilians, 2 escapes allowed): one kill is short of the target,
	// and the second escape fails the level.
	[Fact]
	public void KillsShortOfTheTargetPlayOnAndTheAllowedEscapesFail()
	{
		Host host = Enter(2, 3);
		host.Run("touch Player(Clone) ArenaCivilian3");
		Assert.False(LevelManager.CheckKills());
		host.Run("touch ArenaCivilian1 SafePoint1");
		Assert.Equal(1, LevelManager.totalEscaped);
		Assert.Equal(GameManager.GameState.GAMEPLAY, State());
		host.Run("touch ArenaCivilian2 SafePoint2", "wait 3");
		Assert.Equal(GameManager.GameState.LEVELFAIL, State());
	}
}
