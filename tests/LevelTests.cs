// Levels: the level start, driving, civilians to the target, bullfighters and the QTE, timer, HUD and
// free mode, the level end and its rules, pause.
using UnityEngine;
using Xunit;

public class LevelTests
{
	static Host Enter(int level, int unlocked, float wait = 10, int coins = 0) { return TestGame.EnterLevel(level, unlocked, wait, coins); }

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
		Assert.Equal(host.Find("BarrelSpot").transform.position, host.Find("EnvironmentObjects/Barrel(Clone)").transform.position);
		Assert.Contains("lbl_Mission=\"Kill 1 human, standing in front of you.\"", host.OpenMenus());
		// The missions-left banner fades over six seconds, five after it shows.
		Assert.InRange(host.Find("MissionObjective").GetComponent<CanvasGroup>().alpha, 0.4f, 0.9f);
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

		host.Run("tap btn_Retry");
		Assert.Single(host.Menus(), m => m.StartsWith("Loading(Clone)"));
		host.Run("wait 2");
		Assert.Equal(GameManager.GameState.GAMEPLAY, State());
		Assert.Equal(3, UserPrefs.currentLevel);
		Assert.DoesNotContain("LevelFail", host.OpenMenus());
		// The bull and the civilians are heard again after the fail sound.
		int heard = Engine.Log.Count;
		host.Run("wait 8", "tap btn_NormalAttack", "touch Player(Clone) ArenaCivilian3");
		Assert.Contains("Sound: ATTACKSOUND", Engine.Log.GetRange(heard, Engine.Log.Count - heard));
		Assert.Contains("Sound: CIVILIAN", Engine.Log.GetRange(heard, Engine.Log.Count - heard));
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
		// With no prompt showing, space is no QTE and leaves the game paused.
		host.Run("key space");
		Assert.Equal(0f, Time.timeScale);

		host.Run("tap btn_Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Variables.isPaused);
		Assert.Equal(GameManager.GameState.GAMEPLAY, State());

		host.Run("tap btn_Pause", "tap btn_Home", "wait 1");
		Assert.Equal(Constants.SCENE_MENU, Application.loadedLevelName);
		Assert.Equal(GameManager.GameState.MAINMENU, State());
		Assert.Equal(1f, Time.timeScale);
	}

	// Level 2 (kill-based, target 2 civilians, 2 escapes allowed): a walker fleeing to safety runs on
	// after jumping the fence; one kill (the bystander, who falls as a ragdoll) is short of the target,
	// and the second escape fails the level. On level 1 the walkers' walks end in escapes.
	[Fact]
	public void KillsShortOfTheTargetPlayOnAndTheAllowedEscapesFail()
	{
		Host host = Enter(2, 3, 2);
		Transform walker = host.Find("ArenaCivilian1").transform;
		host.Run("touch ArenaCivilian1 Fence");
		Vector3 jumped = walker.position;
		host.Run("wait 2");
		Assert.True(Vector3.Distance(jumped, walker.position) > 10);
		host.Run("wait 6");
		host.Run("touch Player(Clone) Bystander", "event Bystander CiviliansDeath");
		Assert.Equal(1, LevelManager.killCount.civilianKillCount);
		Assert.False(host.Find("Bystander").GetComponent<Animator>().enabled);
		Assert.False(LevelManager.CheckKills());
		host.Run("touch ArenaCivilian1 SafePoint1");
		Assert.Equal(1, LevelManager.totalEscaped);
		Assert.Equal(GameManager.GameState.GAMEPLAY, State());
		host.Run("touch ArenaCivilian2 SafePoint2", "wait 3");
		Assert.Equal(GameManager.GameState.LEVELFAIL, State());

		Enter(1, 2).Run("wait 20");
		Assert.Equal(2, LevelManager.totalEscaped);
		Assert.Equal(GameManager.GameState.LEVELFAIL, State());
	}

	// Corridor camera, the attack buttons arming the detector for a second, and the run and walk sounds.
	[Fact]
	public void CorridorsSwitchTheCameraAttackButtonsArmTheBiteAndStepsMakeSounds()
	{
		Host host = Enter(0, 1);
		GameObject bull = GameObject.FindWithTag("Player");
		Transform camera = Camera.main.transform;
		host.Run("touch Player(Clone) EntranceCorridor", "wait 2");
		Assert.True(Vector3.Distance(new Vector3(1, 3, -5), camera.position - bull.transform.position) < 0.2f);
		host.Run("part Player(Clone) EntranceCorridor", "wait 2");
		Assert.True(Vector3.Distance(new Vector3(0, 4, -8), camera.position - bull.transform.position) < 0.2f);

		host.Run("tap btn_NormalAttack");
		NPCDetectorCougarEdition detector = bull.GetComponentInChildren<NPCDetectorCougarEdition>();
		Assert.True(bull.GetComponent<Animator>().GetBool("NormalAttack"));
		Assert.True(detector.KillIt);
		host.Run("wait 1");
		Assert.False(detector.KillIt);

		host.Run("joystick 0 1", "wait 0.5", "event Player(Clone) PlayFrontDustCloud");
		Assert.Contains("Sound: RUNSOUND", Engine.Log);
		Assert.DoesNotContain("Sound: WALKSOUND", Engine.Log);
		host.Run("joystick 0 0.3", "wait 0.2", "event Player(Clone) PlayWalkSound");
		Assert.Contains("Sound: WALKSOUND", Engine.Log);
	}

	// The last level (mixed: 4 bullfighters, 8 civilians). A missed QTE makes the matador evade to a
	// standing spot, where he can be charged again; a hit kills him; the targets met, no Next.
	[Fact]
	public void AMatadorFacingTheBullOpensTheQTEMissingItHeEvadesHittingItKillsHim()
	{
		Host host = Enter(17, 18);
		GameObject bull = GameObject.FindWithTag("Player");
		Animator evader = host.Find("BullFighter2").GetComponent<Animator>();
		float z = bull.transform.position.z;
		Vector3 stood = evader.transform.position;
		host.Run("touch Player(Clone) BullFighter2");
		Assert.True(Variables.isQTEEnabled);
		Assert.True(Time.timeScale < 1f);
		host.Run("wait 1");
		Assert.False(Variables.isQTEEnabled);
		Assert.True(evader.IsTriggerSet("EvadeLeft") || evader.IsTriggerSet("EvadeRight"));
		// He dodges to his own right for EvadeLeft, to his left for EvadeRight.
		float side = Vector3.Dot(evader.transform.position - stood, evader.transform.right);
		Assert.True(evader.IsTriggerSet("EvadeLeft") ? side > 1 : side < -1);
		Assert.True(bull.transform.position.z > z + 5);
		host.Run("wait 2");
		Assert.False(BullFighterController.nearPlayer);
		Assert.Equal(1f, Time.timeScale);
		// Whichever spot he picked, he stands on it in time and faces the next charge.
		host.Run("wait 30");
		Assert.False(evader.GetComponent<BullFighterController>().GetRunStatus());
		host.Run("touch Player(Clone) BullFighter2");
		Assert.True(Variables.isQTEEnabled);
		host.Run("tap btn_QTE");
		Assert.False(Variables.isQTEEnabled);
		host.Run("event Player(Clone) KillCivilianEvent");
		Assert.Equal(1, LevelManager.killCount.bullFighterKillCount);
		Assert.Contains(" Bones Broken\"", host.OpenMenus());
		Assert.Contains("txt_BullFightersKilled=\"1\"", host.OpenMenus());
		foreach (int i in new[] { 1, 3, 4 }) host.Run("touch Player(Clone) BullFighter" + i, "tap btn_QTE", "event Player(Clone) KillCivilianEvent", "wait 1");
		for (int i = 1; i <= 8; i++) host.Run("touch Player(Clone) ArenaCivilian" + i);
		// A civilian killed while fleeing no longer turns toward safety.
		Vector3 fallen = host.Find("ArenaCivilian1").transform.eulerAngles;
		host.Run("wait 7");
		Assert.Equal(fallen, host.Find("ArenaCivilian1").transform.eulerAngles);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State());
		Assert.False(host.Find("btn_Next").GetComponent<UnityEngine.UI.Button>().interactable);
	}

	// Free mode: the camera button cycles the follow distance; 120 s later the run ends paying 10 coins a kill.
	[Fact]
	public void FreeModeCountsDownToItsEndScreenAndRestartPlaysItAgain()
	{
		Host host = TestGame.Start();
		UserPrefs.unlockLevelsArrays[0] = 6;
		UserPrefs.Save();
		host.Start();
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_FreeMode", "wait 10");
		Assert.Equal(LevelManager.LevelType.FREE_MODE, LevelManager.levelType);
		host.Run("tap btn_Camera");
		Assert.Equal(2, UserPrefs.currentCameraControl);
		Assert.Equal(10f, Camera.main.GetComponent<SmoothFollow>().distance);
		host.Run("touch Player(Clone) ArenaCivilian3", "wait 5");
		Assert.Contains("txt_Timer=\"1:5", host.OpenMenus());
		host.Run("wait 110");
		Assert.Equal(GameManager.GameState.GAMEPLAY, State());
		host.Run("wait 10");
		Assert.Equal(GameManager.GameState.FREEMODE, State());
		Assert.Equal(10, UserPrefs.totalCoins);

		host.Run("tap btn_Restart", "wait 10");
		Assert.Equal(GameManager.GameState.GAMEPLAY, State());
		Assert.Equal(18, UserPrefs.currentLevel);
	}

	// Skip after a failure: free to an unlocked next level; else the paid skip with 50 coins, out of coins below.
	[Fact]
	public void SkipGoesToAnUnlockedNextLevelElseOffersThePaidSkipOrOutOfCoins()
	{
		foreach (int coins in new[] { 50, 49 })
		{
			Host host = Fail(Enter(2, 3, coins: coins));
			host.Run("tap btn_Skip");
			Assert.Equal(2, UserPrefs.currentLevel);
			Assert.Contains(coins >= 50 ? "LevelSkip" : "OutOfCoins", host.OpenMenus());
			Assert.DoesNotContain("LevelFail", host.OpenMenus());
		}
		Host again = Fail(Enter(2, 4));
		again.Run("tap btn_Skip", "wait 10");
		Assert.Equal(3, UserPrefs.currentLevel);
		Assert.Equal(GameManager.GameState.GAMEPLAY, State());
	}

	static Host Fail(Host host)
	{
		host.Run("touch ArenaCivilian1 SafePoint1", "touch ArenaCivilian2 SafePoint2", "wait 3");
		Assert.Equal(GameManager.GameState.LEVELFAIL, State());
		return host;
	}
}
