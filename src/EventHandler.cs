/*
 * Runs the in-level HUD and flow, keeping its state in the static Variables, LevelManager and
 * UserPrefs classes and in the shared challengeTimer field. Awake resets those flags and hides
 * every label. Start subscribes to the CinematicStarter events so that, once the opening cinematic
 * ends, the kill labels fade in and, for time-based and free-mode levels, a once-a-second
 * countdown starts. EnableQTE and DisableQTE drive the quick-time attack prompt, and coroutines
 * ramp Time.timeScale down and back up around it. Timer expiry hands the level end to
 * GameOverManager, while the challenge path pays out rewards from the Constants tables.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary> 
/// Takes care of all the core functionality in a level
/// </summary>
public class EventHandler : MonoBehaviour 
{
	GameObject player;

	/// <summary>
	/// Remaining seconds, shared by the level countdown (TimerCountdown) and the challenge
	/// countdown (decrementTimer); only one of them should be scheduled at a time.
	/// </summary>
	int challengeTimer = 0;
	[SerializeField] Image bg_Timer;
	[SerializeField] Text txt_Timer;
    
    [SerializeField]
    private Image bg_BrokenBones;
    [SerializeField]
    private Text txt_BrokenBones;

    [SerializeField]
    private Image bg_HumansKilled;
    [SerializeField]
    private Text txt_HumansKilled;
    [SerializeField]
    private Image bg_BullFigtersKilled;
    [SerializeField]
    private Text txt_BullFightersKilled;

	public GameObject LoadingImage;

    [SerializeField]
    private Button QTE;
    [SerializeField]
    private RectTransform[] btnPos;
    /// <summary>
    /// Seconds left before the QTE prompt expires, set to 0.8 by EnableQTE and reduced with
    /// unscaled time in LateUpdate.
    /// </summary>
    private float QTETimer;
    
    private Animator brokenBonesLabelAnim;

    private ReferenceScript spriteReferences;
	
	int adsStatus = 0;
	/// <summary>
	/// Statics outlive the scene, so they are cleared here before any other script's Start can read
	/// them.
	/// </summary>
	void Awake()
	{
        Variables.isAttack = false;
        Variables.isLevelFail = false;
        Variables.isLevelComplete = false;
        Variables.isChallengeOn = false;
        Variables.totalNPCBulls = 0;
        // A 0.01-second CrossFadeAlpha to 0 works as an almost instant hide. Labels are later
        // revealed only by fading alpha back to 1.
        HideUIComponents();
        brokenBonesLabelAnim = bg_BrokenBones.GetComponent<Animator>();
        brokenBonesLabelAnim.enabled = true;

        GameManager.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
        // Leaves the button transparent and non-interactable until EnableQTE runs.
        HideQTEButton();
	}

    /// <summary>
    /// Setups the listener to Start/End of Start/End Cinematic cinema events for time based levels.
    /// </summary>
    void SetTimeBasedListeners()
    {
        CinematicStarter.OnEndOfStartCinematic += StartTimer;
        CinematicStarter.OnStartOfEndCinematic += StopTimer;
    }

    /// <summary>
    /// Setups the listener to Start/End of Start/End Cinematic cinema events for score based levels.
    /// </summary>
    void SetScoreBasedListeners()
    {
        CinematicStarter.OnEndOfStartCinematic += ShowScoreLabels;
    }

    void ShowScoreLabels()
    {
        float alphaEnd = 1f;
        float duration = 0.01f;
        bool ignoreTimeScale = true;

        // Any other level type fades in no labels, and UpdateKills writes no text for it either;
        // the branches match UpdateKills one to one.
        if (LevelManager.levelType.Equals(LevelManager.LevelType.KILL_BASED))
        {
            bg_HumansKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
            txt_HumansKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        }
        else if (LevelManager.levelType.Equals(LevelManager.LevelType.TIME_BASED))
        {
            bg_BullFigtersKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
            txt_BullFightersKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        }
        else if (LevelManager.levelType.Equals(LevelManager.LevelType.MIXED) || LevelManager.levelType.Equals(LevelManager.LevelType.FREE_MODE))
        {
            bg_HumansKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
            txt_HumansKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);

            bg_BullFigtersKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
            txt_BullFightersKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        }

        // Fills the texts as they appear, so the labels never show stale values from the scene.
        UpdateKills();
    }

	void Start()
	{
        // Every level type gets the label listener, but only time-based and free-mode levels get
        // the countdown.
        if (LevelManager.levelType.Equals(LevelManager.LevelType.TIME_BASED) || LevelManager.levelType.Equals(LevelManager.LevelType.FREE_MODE))
        {
            SetTimeBasedListeners();
        }

        SetScoreBasedListeners();

		player = GameObject.FindWithTag("Player");
		// Reuses a tagged Referrer object if the scene has one; otherwise it loads the prefab from
		// Resources.
		if (GameObject.FindWithTag("Referrer") == null)
		{
			var g = (GameObject)Instantiate(Resources.Load("Referrer"));
			spriteReferences = g.GetComponent<ReferenceScript>();
		}
		else
		{
			spriteReferences = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>(); 
		}
	}

    void HideUIComponents()
    {
        float alphaEnd = 0f;
        float duration = 0.01f;
        bool ignoreTimeScale = true;

        bg_Timer.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        txt_Timer.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        bg_BrokenBones.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        txt_BrokenBones.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        bg_HumansKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        txt_HumansKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        bg_BullFigtersKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        txt_BullFightersKilled.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
    }

	void DisbaleAfter2Sec()
	{
		MenuManager.loadingCalled = false;
		LoadingImage.SetActive(false);
		Camera.main.GetComponent<Radar>().enabled = true;
	}

    void LateUpdate()
    {
        // The space key counts as a successful QTE while the prompt is showing.
        if (Input.GetKeyDown(KeyCode.Space) && Variables.isQTEEnabled)
        {
            QTESuccessful();
        }
        // On level 3 the prompt never times out here, so it stays up until QTESuccessful or
        // DisableQTE closes it.
        if(Variables.isQTEEnabled && !UserPrefs.currentLevel.Equals(3))
        {
            // Unscaled time keeps the 0.8-second window at 0.8 real seconds even while
            // SlowDownTime holds timeScale near 0.4.
            QTETimer-=Time.unscaledDeltaTime;
            if(QTETimer <= 0)
            {
                // The prompt is closed before the bull fighter evades, so the camera reset and
                // speed-up start on the same frame.
                DisableQTE();

                if (BullFighterController.currentBullFighter)
                {
                    BullFighterController.currentBullFighter.GetComponent<BullFighterController>().EvadeBull();
                }
            }
        }
    }

	
	public void UpdateKills()
	{
        if (LevelManager.levelType.Equals(LevelManager.LevelType.KILL_BASED))
        {
            txt_HumansKilled.text = LevelManager.killCount.civilianKillCount.ToString();
        }
        else if (LevelManager.levelType.Equals(LevelManager.LevelType.TIME_BASED))
        {
            txt_BullFightersKilled.text = LevelManager.killCount.bullFighterKillCount.ToString();
        }
        else if (LevelManager.levelType.Equals(LevelManager.LevelType.MIXED) || LevelManager.levelType.Equals(LevelManager.LevelType.FREE_MODE))
        {
            txt_HumansKilled.text = LevelManager.killCount.civilianKillCount.ToString();
            txt_BullFightersKilled.text = LevelManager.killCount.bullFighterKillCount.ToString();
        }
    }

    public void ShowBrokenBonesLabel()
    {
        brokenBonesLabelAnim.SetTrigger("ZoomIn");

        // The integer Random.Range excludes its upper bound, so the label shows between 5 and 19
        // bones.
        int brokenBonesCount = Random.Range(5, 20);

        float alphaEnd = 1f;
        float duration = 0.5f;
        bool ignoreTimeScale = true;

        // Cancelling the pending hide first means a new hit restarts the 2-second window rather
        // than being hidden early by an older call.
        CancelInvoke("HideBrokenBonesLabel");

        txt_BrokenBones.text = brokenBonesCount + " Bones Broken";
        bg_BrokenBones.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        txt_BrokenBones.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);

        Invoke("HideBrokenBonesLabel", 2);
    }

    void HideBrokenBonesLabel()
    {
        brokenBonesLabelAnim.SetTrigger("ZoomOut");

        float alphaEnd = 0f;
        float duration = 0.5f;
        bool ignoreTimeScale = true;

        bg_BrokenBones.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        txt_BrokenBones.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
    }

    public void EnableQTE()
    {
        Variables.isQTEEnabled = true;
        // Set before the prompt shows, so LateUpdate counts down a full 0.8 s from this frame.
        QTETimer = 0.8f;
        PositionQTE();
        ShowQTEButton();
        SingletonForScripts<CameraPositionController>.Instance.SetBullFighterCloseUpCamera();
        // In the level 3 tutorial, while the callout flag is set, the game pauses for the callout
        // instead of slowing time.
        if(UserPrefs.currentLevel.Equals(3) && TutorialController.qteCalloutStatus)
        {
            GAManager.Instance.LogDesignEvent("Tutorial:Level3AttackButton");
            GameObject.FindWithTag("Tutorial").GetComponent<TutorialController>().Invoke("ShowCallout", 0.5f);
            GameObject.FindWithTag("Manager").GetComponent<PauseResume>().pauseGame();
        }
        else
        {
            StartCoroutine(SlowDownTime());
        }
    }

    public void DisableQTE()
    {
        // The camera is reset only if a prompt was actually showing, but the button is still
        // hidden and the time ramp still runs on every call.
        if (Variables.isQTEEnabled)
        {
            SingletonForScripts<CameraPositionController>.Instance.ResetCamera();
        }
        Variables.isQTEEnabled = false;
        HideQTEButton(); 
        if (UserPrefs.currentLevel.Equals(3) && TutorialController.qteCalloutStatus)
        {
            GameObject.FindWithTag("Tutorial").GetComponent<TutorialController>().HideCallout();
            GameObject.FindWithTag("Manager").GetComponent<PauseResume>().resumeGame();
            // Clearing the flag makes the tutorial branch happen once; later prompts on level 3
            // use slow motion.
            TutorialController.qteCalloutStatus = false;
        }     
        else
        {
            StartCoroutine(SpeedUpTime());
        }
    }

    private void ShowQTEButton()
    {
        QTE.interactable = true;
        Animator QTEAnim = QTE.GetComponent<Animator>();
        QTEAnim.enabled = true;
        QTEAnim.SetTrigger("ZoomOut");        
        QTE.image.CrossFadeAlpha(1f, 0.5f, true);
    }

    private void HideQTEButton()
    {
        QTE.image.CrossFadeAlpha(0f, 0.01f, true);
        QTE.interactable = false;
    }

    private void PositionQTE()
    {
        // The integer Random.Range gives an index from 0 to Length-1, so btnPos needs at least one
        // entry.
        int randomPosIndex = Random.Range(0, btnPos.Length);
        QTE.GetComponent<RectTransform>().position = btnPos[randomPosIndex].position;
    }

    IEnumerator SlowDownTime()
    {
        float initialTimeScale = 1.0f;
        float targetTimeScale = 0.4f;
        float currentTimeScale = 1.0f;
        
        // timeScale falls by 2 per real second, reaching 0.4 in about 0.3 s. At 60 fps that is
        // steps of about 0.033 over roughly 18 frames, and the last step can end slightly below
        // 0.4.
        while (currentTimeScale > targetTimeScale)
        {
            currentTimeScale -= Time.unscaledDeltaTime * 2.0f;
            Time.timeScale = currentTimeScale;
                yield return new WaitForEndOfFrame();
            }
    }

    IEnumerator SpeedUpTime()
    {
        float initialTimeScale = 0.4f;
        float targetTimeScale = 1.0f;
        
        float currentTimeScale = 0.4f;

        if(Time.timeScale > 0.5f )
            yield return null;

        // The ramp always starts from 0.4 and climbs at 0.5 per real second, taking about 1.2 s.
        // It stops as soon as timeScale reaches 1, and then the scale is pinned to exactly 1.0.
        while (Time.timeScale < targetTimeScale)
        {
            currentTimeScale += Time.unscaledDeltaTime * 0.5f;
            Time.timeScale = currentTimeScale;
            yield return new WaitForEndOfFrame();
        }

        Time.timeScale = 1.0f;
    }

    public void QTESuccessful()
    {
        if (UserPrefs.currentLevel.Equals(3) && TutorialController.qteCalloutStatus)
        {
            GameObject.FindWithTag("Tutorial").GetComponent<TutorialController>().HideCallout();
        }
        // The attack starts before DisableQTE restores the camera and time scale.
        player.GetComponent<PlayerController>().RunAttack();
        DisableQTE();
    }

	public void stopTimerOnFailure()
	{
		Variables.questSuccessful = false;
		// CancelInvoke with no name stops every Invoke scheduled on this component, including both
		// countdowns and the pending broken-bones hide.
		CancelInvoke();
		Instantiate(Resources.Load("uGUIMenus/QuestPickPanel"));
    }

	public void StopTimerOnSuccess()
	{
		Variables.questSuccessful = true;
		CancelInvoke();
        GAManager.Instance.LogDesignEvent("GamePlay:LevelCompleteReward");		
        // The reward panel appears 2 seconds later, and Invoke delays follow the scaled time.
        Invoke("LoadQuestComplete",2);
	}
 
	void LoadQuestComplete()
	{
        GameObject questComplete = (GameObject)Instantiate(Resources.Load("uGUIMenus/QuestComplete"));
        
        // Expects the QuestComplete prefab's child at index 1 to hold children named "coins" and
        // "gems", each with a Text as its first child.
        Transform rewardAmounts = questComplete.transform.GetChild(1);       
        // All three tables are indexed [area][challenge] with the same indices, so the shown
        // rewards and the saved rewards always match.
        int score = Constants.CHALLENGE_SCORES[Variables.currentChallengeArea][Variables.selectedChallengeID];
        int coins = Constants.CHALLENGE_COINS[Variables.currentChallengeArea][Variables.selectedChallengeID];
        int gems = Constants.CHALLENGE_GEMS[Variables.currentChallengeArea][Variables.selectedChallengeID];
        
        Transform coinsTransform = rewardAmounts.FindChild("coins");
        Transform gemsTransform = rewardAmounts.FindChild("gems");
        
        coinsTransform.GetChild(0).gameObject.GetComponent<Text>().text = coins.ToString();
        gemsTransform.GetChild(0).gameObject.GetComponent<Text>().text = gems.ToString();

        // The rewards are added to the saved totals and written at once, when the panel opens.
        UserPrefs.totalScore += score;
        UserPrefs.totalCoins += coins;
        UserPrefs.totalGems += gems;
        UserPrefs.Save();
	}

	void decrementTimer()
	{
		// Called every second from setChallengeTimer. Starting at 3, the calls give 2, 1 and 0,
		// and the fourth call fails the quest. A paused tick leaves the count unchanged.
		if (challengeTimer <= 0) // Quest Failed
		{
			CancelInvoke();
			SingletonForScripts<ChallengeManager>.Instance.showChallenges();
			Variables.questSuccessful = false;
			Instantiate(Resources.Load("uGUIMenus/QuestPickPanel"));
			
			string area = string.Empty;
			// Areas 0, 1, 2 and 5 are labelled Indoor; every other area is Outdoor.
			if(Variables.currentChallengeArea == 0 ||
			   Variables.currentChallengeArea == 1 ||
			   Variables.currentChallengeArea == 2 ||
			   Variables.currentChallengeArea == 5)
			{
				area = "Indoor";
			}
			else
			{
				area = "Outdoor";
			}

			GAManager.Instance.LogDesignEvent("GamePlay:LevelFailed" + UserPrefs.currentLevel);
			adsStatus++;
			if(adsStatus%2 == 0 && adsStatus !=0)
			{
			}
		}
		else if (!Variables.isPaused)
		{
			challengeTimer--;
			UpdateTimerText();
		}
	}

	public void setChallengeTimer()
	{
		challengeTimer = Constants.CHALLENGE_TIMER[Variables.currentChallengeArea][Variables.selectedChallengeID];
		ShowTimer();
		// With a delay of 0, the first tick runs immediately and decrements at once.
		InvokeRepeating("decrementTimer", 0.0f, 1);
		
	}

    void ShowTimer()
    {
        float alphaEnd = 1f;
        float duration = 0.5f;
        bool ignoreTimeScale = true;

        bg_Timer.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
        txt_Timer.CrossFadeAlpha(alphaEnd, duration, ignoreTimeScale);
    }

    void StartTimer()
    {
        // If the game is paused when the opening cinematic ends, no countdown is scheduled for
        // this level.
        if (Variables.isPaused)
            return;

        if(LevelManager.levelType.Equals(LevelManager.LevelType.FREE_MODE))
        {
            challengeTimer = Constants.FREE_MODE_TIME;
        }
        else
        {
            challengeTimer = Constants.LEVEL_TIME[UserPrefs.currentLevel];
        }

        txt_Timer.text = challengeTimer.ToString();
        ShowTimer();

        // The first tick comes one second after the full time is shown.
        InvokeRepeating("TimerCountdown", 1.0f, 1.0f);
    }

    void StopTimer()
    {
        CancelInvoke("TimerCountdown");
    }

    void TimerCountdown()
    {
        if (Variables.isPaused)
            return;

        // The raw count is written before decrementing, then replaced by mm:ss. With 90 s, "90"
        // shows until the first tick, which then shows "1:29". At 1 the tick shows "0:00", and the
        // next tick drops to -1 and ends the level.
        txt_Timer.text = challengeTimer.ToString();

        challengeTimer--;

        if (challengeTimer < 0.0f)
        {
            StopTimer();

            // Expects the child of the Levels object at index currentLevel to carry that level's
            // CinematicStarter.
            GameObject.FindWithTag("Levels").transform.GetChild(UserPrefs.currentLevel).GetComponent<CinematicStarter>().LevelEndCinematic();

            if (LevelManager.levelType.Equals(LevelManager.LevelType.FREE_MODE))
            {
                GameObject.FindWithTag("Manager").GetComponent<GameOverManager>().FreeModeComplete();
            }
            else
            {
                GameObject.FindWithTag("Manager").GetComponent<GameOverManager>().LevelFail();
            }
        }
        else
        {
            UpdateTimerText();
        }
    }
	
	public void OnResetClick()
	{
		Application.LoadLevel("Angry_Bull_env");
	}
	
	public void OnPauseClick()
	{
		// The pause menu state and the ad request fire together on the same click.
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);

		AdsManager.Instance.DisplayAd();

	}

    public void OnCameraBtnClick()
    {
        int cameraControlId = UserPrefs.currentCameraControl;
        cameraControlId = cameraControlId + 1;
        // Cycles camera modes 1 to 8, so 8 wraps to 1. A stored value outside that range also
        // restarts at 1.
        if (cameraControlId > 8 || cameraControlId < 1)
        {
            cameraControlId = 1;
        }
        UserPrefs.currentCameraControl = cameraControlId;
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

        Camera.main.GetComponent<SmoothFollow>().SetCameraAngle();
    }
	 
	void ShowAd()
	{
	}
	
	void UpdateTimerText()
	{
		int time = challengeTimer;
		// For example, 75 gives "1:15" and 5 gives "0:05". Only the seconds are zero-padded.
		int minutes = time / 60;
		int seconds = time % 60;
		
		string txtMinutes = minutes.ToString();
		string txtSeconds = seconds.ToString();
			
		if(seconds < 10)
		{
			txtSeconds = "0" + seconds.ToString();
		}
		txt_Timer.text = txtMinutes + ":" + txtSeconds;
	}

	void SetBtnImage()
	{
		string upEvade = string.Empty;
		string pressEvade = string.Empty;
		upEvade = "ride-on-whale-up"; pressEvade = "ride-on-whale-p";

		Sprite attackUp = spriteReferences.GetSprite(upEvade);
		Sprite attackPress = spriteReferences.GetSprite(pressEvade);
		SpriteState attackSpriteState = new SpriteState();
		attackSpriteState.pressedSprite = attackPress;

	}

	public void StopEverything()
	{
		// Stops only Invoke-scheduled calls; running coroutines such as the time ramps keep going.
		CancelInvoke();
		
	}
}
