/*
 * Drives the level-complete screen: on start it records completion, opens the next level of the
 * current episode, saves progress, logs an analytics event, freezes play and plays the completion
 * sound. Each button first unfreezes the Manager's PauseResume and requests the level-end ad, then
 * returns to the menu, replays the level or advances. Advancing goes through NextLevel, which
 * moves to the next level or the next episode and calls setMissionType so the mission count
 * matches the level about to load.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteListener : MonoBehaviour
{
	
	private GameObject manager;
	void Start()
	{

		// Setting MovementFactor to zero stops the player's movement animation while the screen is
		// up.
		GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("MovementFactor", 0.0f);

		manager = GameObject.FindWithTag("Manager");
		Variables.isLevelComplete = true;

		// unlockLevelsArrays holds a per-episode count (episodes are 1-based, hence the -1)
		// compared against the 0-based currentLevel, so only finishing the newest open level
		// raises it. Example: episode 2, level 4, count 5 gives 4 + 1 == 5 and the count becomes
		// 6; replaying level 2 leaves it at 5. Level 17 never raises it.
		if (UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode-1] == UserPrefs.currentLevel + 1 && UserPrefs.currentLevel < 17) {
			UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1] =  UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1] + 1;
		}
		UserPrefs.Save ();

		// Analytics uses a 1-based position, so level 0 logs GamePlay:LevelComplete1.
		int levelPosition = UserPrefs.currentLevel + 1;

		SingeltonBase<GAManager>.Instance.LogDesignEvent("GamePlay:LevelComplete"+levelPosition);

		manager.GetComponent<PauseResume>().Freeze();
		manager.GetComponent<PauseResume>().pauseGame();

		// On level 17 the next button is hidden and disabled, and home and retry are moved to
		// fixed anchored positions.
		if (UserPrefs.currentLevel == 17) {
			btnNext.GetComponent<Image>().enabled = false;
			btnNext.interactable = false;
			btn_Home.GetComponent<RectTransform>().anchoredPosition = new Vector2(-61, -163);
			btn_retry.GetComponent<RectTransform>().anchoredPosition = new Vector2(86, -163);
		}
		if (UserPrefs.isSound)
		{

			SingeltonBase<SoundManager>.Instance.UnMuteSound();

		}
		if (UserPrefs.isMusic)
		{
			
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();

		}
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND);

		
	}
	
	public Button btnNext;
	public Button btn_Home;
	public Button btn_retry;
	// touch input
	public void onHomeBtnClick()
	{
		if (UserPrefs.isSound)
		{
			
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			
		}
		
		manager.GetComponent<PauseResume>().UnFreeze();

		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		
		Application.LoadLevel ("MenuScene");

	}
	
	// touch input
	public void onRetryBtnClick()
	{
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		if (UserPrefs.isSound)
		{
			
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			
		}
		
		Instantiate(Resources.Load("uGUIMenus/Loading"));
		manager.GetComponent<PauseResume>().UnFreeze();

		SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		Time.timeScale = 1;
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		// Refreshes the mission count for the same level before scene index 1 is loaded.
		setMissionType();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
	
		StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1));
	}
	
	public void onNextBtnClick()
	{
		if (UserPrefs.isSound)
		{
		}
		
		manager.GetComponent<PauseResume>().UnFreeze();
		manager.GetComponent<PauseResume>().resumeGame();
		SingeltonBase<SoundManager>.Instance.UnMuteMusic();

		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		Instantiate(Resources.Load("uGUIMenus/Loading"));
		NextLevel();
	}
	
	// touch input
	public void onCloseBtnClick()
	{
		if (UserPrefs.isSound)
		{
			
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			
		}
		
		manager.GetComponent<PauseResume>().UnFreeze();
		manager.GetComponent<PauseResume>().resumeGame();
		SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		Time.timeScale = 1;
		
	}
	
	/// <summary>
	/// When the next level index reaches levelsPerEpisode, progress moves to the following episode
	/// if unlockLevelsArrays has one, marking it unlocked and saving before loading; with no
	/// further episode it returns to the menu. Otherwise currentLevel advances, held at 17, and
	/// scene index 0 is loaded.
	/// </summary>
	void NextLevel()
	{
		if (UserPrefs.currentLevel + 1 >= Constants.levelsPerEpisode)
		{
			if ( UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length )
			{
				// currentEpisode is 1-based, so indexing episodeUnlockArray with it before the
				// increment addresses the next episode.
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
				UserPrefs.currentEpisode ++;
				UserPrefs.Save();
				setMissionType();

				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            
				StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0));
			}
			else
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				Application.LoadLevel ("MenuScene");
			}
		}
		else
		{
			if (UserPrefs.currentLevel < 17) {
				UserPrefs.currentLevel++;
			}
			
			setMissionType();
			
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0));
		}
	}
	
	void LevelOfNextEp()
	{
		if (UserPrefs.currentLevel < 17) {
			UserPrefs.currentLevel++;
		}

		if (SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
			Application.LoadLevel ("MenuScene");
		} else {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (0));
		}
	}
	
	void UnlockNextEpisode()
	{
		if (UserPrefs.currentLevel >= Constants.levelsPerEpisode)
		{
			Debug.Log ("Next Episode Unlocked");
			if ( UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length )
			{
				UserPrefs.episodeUnlockArray[ UserPrefs.currentEpisode] = true;
				UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1] =  6;
				UserPrefs.unlockLevelsArrays[ UserPrefs.currentEpisode] = 1;
				UserPrefs.Save();
				
			}
		}
	}
	/// <summary>
	/// Sets the level type and reads the mission count from totalFoodPerLevel by 0-based episode
	/// and level, so it must run after currentEpisode and currentLevel are updated.
	/// </summary>
	void setMissionType()
	{
		Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;
		Variables.currentMissionCount = Constants.totalFoodPerLevel[UserPrefs.currentEpisode-1, UserPrefs.currentLevel];
	
	}

}
