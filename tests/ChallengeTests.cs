// Challenges (areas, countdown, timer, rewards, the drowning boy) and the tutorials.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChallengeTests
{
	static Host Enter(int level, float wait = 10) { return TestGame.EnterLevel(level, level + 1, wait); }

	// Entering the area, starting its quest and waiting out the countdown.
	static void StartQuest(Host host, string area)
	{
		host.Run("touch Player(Clone) " + area);
		Assert.Contains("QuestPickPanel", host.OpenMenus());
		host.Run("tap btn_StartQuest", "wait 6.5");
	}

	static float Alpha(Host host, string name) { return host.Find(name).GetComponent<Graphic>().crossFadeAlpha; }

	// Reaching the target pays once and reopens the areas.
	[Fact]
	public void TheCountdownStartsTheTimedChallengeAndReachingTheTargetPaysAndSaves()
	{
		Host host = Enter(0);
		StartQuest(host, "ChallengeArea2");
		Assert.True(Variables.isChallengeOn);
		Assert.Equal(1, Variables.currentChallengeArea);
		Assert.Null(host.Find("ChallengeArea1"));
		Assert.Contains("txt_Timer=\"4:59\"", host.OpenMenus());
		Assert.Equal(1f, Alpha(host, "txt_Timer"));
		Assert.True(Variables.hintActive);
		Assert.True(host.Find("ArrowMesh").GetComponent<MeshRenderer>().enabled);

		host.Run("touch Player(Clone) " + Constants.ARROW_TARGETS[1][0], "wait 3");
		Assert.Contains("QuestComplete(Clone): lbl_Title=\"Quest Complete\", txt_coins=\"30\", txt_gems=\"0\"", host.OpenMenus());
		Assert.Equal(1, UserPrefs.currentChallenge2);
		Assert.False(Variables.isChallengeOn);
		Assert.NotNull(host.Find("ChallengeArea1"));
		host.Run("tap btn_QuestOkay", "touch Player(Clone) " + Constants.ARROW_TARGETS[1][0], "wait 3");
		Assert.Equal(30, UserPrefs.totalCoins);
		host.Run("restart");
		Assert.Equal(60, UserPrefs.totalScore);
		Assert.Equal(30, UserPrefs.totalCoins);
	}

	// A wrong objective pays nothing; time running out reopens the areas and the quest panel; area
	// 2's second challenge pays a gem; a challenge cut short by a restart leaves the areas open.
	[Fact]
	public void TimeRunningOutReopensTheAreasAndRewardsFollowAreaAndChallenge()
	{
		Host host = Enter(0);
		StartQuest(host, "ChallengeArea1");
		Assert.Contains("txt_Timer=\"2:29\"", host.OpenMenus());
		host.Run("touch Player(Clone) " + Constants.ARROW_TARGETS[0][1], "wait 150");
		Assert.False(Variables.isChallengeOn);
		Assert.NotNull(host.Find("ChallengeArea2"));
		Assert.Contains("QuestPickPanel", host.OpenMenus());
		Assert.Equal(0, UserPrefs.totalCoins);

		UserPrefs.currentChallenge2 = 1;
		host.Run("tap btn_CloseQuest", "tap btn_CloseQuest");
		StartQuest(host, "ChallengeArea2");
		Assert.Equal(1, Variables.selectedChallengeID);
		host.Run("touch Player(Clone) " + Constants.ARROW_TARGETS[1][1], "wait 3");
		Assert.Equal(new[] { 100, 45, 1 }, new[] { UserPrefs.totalScore, UserPrefs.totalCoins, UserPrefs.totalGems });

		host.Run("tap btn_CloseQuest");
		StartQuest(host, "ChallengeArea3");
		host.Run("tap btn_Pause", "tap btn_Restart", "wait 10", "touch Player(Clone) ChallengeArea1");
		Assert.Contains("QuestPickPanel", host.OpenMenus());
	}

	[Fact]
	public void TheDrowningBoyFollowsThePlayerInItsChallengeOnlyAndTheIslandPays()
	{
		Host host = Enter(0);
		host.Run("touch Player(Clone) DrowningBoy");
		Assert.DoesNotContain("SaveBoyQuestPopup", host.OpenMenus());
		StartQuest(host, "ChallengeArea5");
		Assert.True(Variables.isChallenge5On);
		GameObject boy = host.Find("DrowningBoy"), bull = host.Find("Player(Clone)");
		float far = Vector3.Distance(boy.transform.position, bull.transform.position);
		host.Run("touch Player(Clone) DrowningBoy", "wait 2");
		Assert.Contains("SaveBoyQuestPopup", host.OpenMenus());
		Assert.Null(boy.transform.parent);
		Assert.True(boy.GetComponent<Animator>().GetBool("IsSwim"));
		Assert.True(Vector3.Distance(boy.transform.position, bull.transform.position) < far);
		Assert.Equal(0, UserPrefs.totalCoins);
		host.Run("touch Player(Clone) 500", "wait 3");
		Assert.Contains("QuestComplete", host.OpenMenus());
		Assert.False(Variables.isChallenge5On);
	}

	// Level 0: the joystick callout after the intro, hidden by moving; the attack callout from
	// the trigger; the prey prompt once; the controls steps saved; the okay button resumes.
	[Fact]
	public void LevelZeroTutorialsRunInOrderAndAreSaved()
	{
		Host host = Enter(0);
		Assert.Equal(1f, Alpha(host, "callout_Joystick"));
		host.Run("joystick 0 1", "wait 1", "joystick 0 0");
		Assert.Equal(0f, Alpha(host, "callout_Joystick"));
		host.Run("touch Player(Clone) AttackTutorialTrigger", "wait 1");
		Assert.Equal(1f, Alpha(host, "callout_Attack"));
		Assert.True(TutorialController.attackCalloutStatus);
		Assert.Null(host.Find("AttackTutorialTrigger"));
		Assert.Equal(1f, Time.timeScale);

		host.Run("touch TutorialDetector Prey");
		Assert.True(host.Find("AttackNowImage").GetComponent<Image>().enabled);
		host.Run("wait 1.5", "touch TutorialDetector Prey");
		Assert.False(host.Find("AttackNowImage").GetComponent<Image>().enabled);

		host.Run("hit Player(Clone)", "hit Player(Clone)");
		Assert.Equal(1f, host.Find("Jump").GetComponent<CanvasGroup>().alpha);
		host.Run("hit Player(Clone)", "hit Player(Clone)", "hit Player(Clone)", "restart");
		Assert.Equal(4, UserPrefs.tutorialLevel);
		Assert.True(UserPrefs.tutorialDone);
		// Done, the steps overlay stays hidden and lets taps through.
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_Career", "tap btn_Play", "wait 10");
		CanvasGroup steps = host.Find("TutorialSteps").GetComponent<CanvasGroup>();
		Assert.Equal(0f, steps.alpha);
		Assert.False(steps.blocksRaycasts);
	}

	[Fact]
	public void TheOkayButtonResumesAndShowsTheQuestCallout()
	{
		Host host = Enter(0);
		GameObject.FindWithTag("Manager").GetComponent<PauseResume>().pauseGame();
		host.Run("event btn_Okay OnClick");
		Assert.False(Variables.isPaused);
		Assert.NotNull(host.Find("callout_Quest"));
		Assert.Null(GameObject.FindWithTag("Tutorial"));
		host.Run("wait 4");
		Assert.Null(host.Find("callout_Quest"));
	}

	// Level 3: the QTE callout pauses the game until the button is pressed.
	[Fact]
	public void LevelThreeQTECalloutPausesUntilThePress()
	{
		Host host = Enter(3);
		host.Run("touch BullFighter1 Player(Clone)", "wait 1");
		Assert.True(Variables.isPaused);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1f, Alpha(host, "callout_QTE"));
		host.Run("tap btn_QTE", "wait 1");
		Assert.False(Variables.isPaused);
		Assert.False(TutorialController.qteCalloutStatus);
		Assert.Equal(0f, Alpha(host, "callout_QTE"));
		Assert.Equal(1f, Time.timeScale);
	}

	// Level 10 shows the tip 8 s after the intro and hides it 8 s later; level 1 has no callouts
	// but the chase hint when an enemy first comes near.
	[Fact]
	public void TheTipOnLevelTenAndTheChaseHintOnLevelOne()
	{
		Host host = Enter(10);
		host.Run("wait 8");
		Assert.Equal(1f, Alpha(host, "callout_Tip"));
		host.Run("wait 8.5");
		Assert.Equal(0f, Alpha(host, "callout_Tip"));

		host = Enter(1);
		Assert.Null(GameObject.FindWithTag("Tutorial"));
		Assert.Null(host.Find("JoystickPopup"));
		host.Run("touch TutorialTrigger Prey");
		Assert.Contains("lbl_ChaseToKill=\"Chase To Kill\"", host.OpenMenus());
	}
}
