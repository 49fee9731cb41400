/*
 * Drives the level-fail screen: on start it flags the failure, logs an analytics event with the
 * 1-based level position, mutes music and plays the fail sound. Its buttons go home, retry the
 * same level, close the screen or try to skip. Skipping goes through ShowSkipMenu, which either
 * moves on at no cost, opens the skip or out-of-coins state, or returns to the menu. NextLevel and
 * LevelOfNextEp advance progress and hand off to MenuManager's scene loader.
 */
using UnityEngine;

public class LevelFailListener : MonoBehaviour {
	
	private GameObject manager;
	void Start () {
		manager = GameObject.FindWithTag("Manager");
		Variables.isLevelFail = true;

		int levelPosition = UserPrefs.currentLevel + 1;
		
		SingeltonBase<GAManager>.Instance.LogDesignEvent("GamePlay:LevelFailed"+levelPosition);
		SingeltonBase<SoundManager>.Instance.MuteMusic();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAIL);
		
		if (UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource();

		}
		
	}
	
	
	// touch input
	public void onHomeBtnClick()
	{
		if (UserPrefs.isSound)
		{

			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}

		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		
		manager.GetComponent<PauseResume>().UnFreeze();
		manager.GetComponent<PauseResume>().resumeGame();
		Time.timeScale = 1;
		SingeltonBase<SoundManager>.Instance.UnMuteMusic();

		Destroy(GameObject.FindWithTag("LevelFail"));
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		
		Application.LoadLevel ("MenuScene");
	}
	
	// touch input
	public void onRetryBtnClick()
	{
		if (UserPrefs.isSound)
		{
			
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			
		}


		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		
		SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		Destroy(GameObject.FindWithTag("LevelFail"));
		
		// Refreshes the mission count for the unchanged level before scene index 1 is loaded; the
		// LevelFail panel is already destroyed at this point.
		setMissionType();
		
		StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1));
	}
	
	public void onSkipBtnClick()
	{
		if (UserPrefs.isSound)
		{
			
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			
		}
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		
		
		SingeltonBase<SoundManager>.Instance.UnMuteMusic();


		manager.GetComponent<PauseResume>().UnFreeze();
		manager.GetComponent<PauseResume>().resumeGame();
		Time.timeScale = 1;

		ShowSkipMenu();
	}
	
	// touch input
	public void onCloseBtnClick()
	{
		if (UserPrefs.isSound)
		{
			
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			
		}
		
		
		Time.timeScale = 1;
		SingeltonBase<SoundManager>.Instance.UnMuteMusic();

		Destroy(GameObject.FindWithTag("LevelFail"));
	}
	
	void ShowSkipMenu()
	{
		// Skipping from the last level (currentLevel 17 or more) offers an episode skip
		// only if the next episode exists and is still locked.
		if (UserPrefs.currentLevel + 1 >= Constants.levelsPerEpisode)
		{
			// currentEpisode is 1-based, so episodeUnlockArray[currentEpisode] is the next
			// episode; if that episode is already unlocked, the player is sent to the menu instead
			// of the skip state.
			if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length && !UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode])
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
			}
			else
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				Application.LoadLevel("MenuScene");
			}
		}
		else if (UserPrefs.currentLevel + 1 < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1] )
		{
			// The next level is already open, so skipping costs nothing. Example: level 3 with a
			// count of 6 gives 4 < 6 and NextLevel runs; with a count of 4, 4 < 4 fails and the
			// coin check below decides.
			NextLevel();
		}
		else
		{
			Destroy(GameObject.FindGameObjectWithTag("LevelFail"));
			// No coins are deducted here; this only chooses between the LEVELSKIP and OUTOFCOINS
			// states by comparing totalCoins with COINS_TO_SKIP_LEVEL.
			if (UserPrefs.totalCoins >= Constants.COINS_TO_SKIP_LEVEL)
			{

				SingeltonBase<GameManager>.Instance.ChangeState( GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
				
			}
			else
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
			}
		}
	}
	
	/// <summary>
	/// At the last level it marks the next episode unlocked, moves to it with currentLevel set to 0
	/// and saves. LevelOfNextEp then increments currentLevel and either opens the vehicle selection
	/// menu or loads scene index 0. With no further episode it returns to the menu. Otherwise it
	/// advances one level, refreshes the mission count and loads scene index 0.
	/// </summary>
	void NextLevel()
	{
		if (UserPrefs.currentLevel + 1 >= Constants.levelsPerEpisode)
		{
			if ( UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length )
			{
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
				UserPrefs.currentEpisode ++;
				UserPrefs.currentLevel = 0;
				UserPrefs.Save();
				LevelOfNextEp();
				
			}
			else
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				Application.LoadLevel ("MenuScene");
			}
		}
		else
		{
			UserPrefs.currentLevel++;
			
			setMissionType();
			
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0));
		}
	}
	
	void LevelOfNextEp()
	{
		UserPrefs.currentLevel++;
		if (SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
			Application.LoadLevel ("MenuScene");
		}
		else
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0));
		}
	}
	
	/// <summary>
	/// Acts only when currentLevel has reached levelsPerEpisode and a next episode exists. It marks
	/// that episode unlocked, writes fixed open-level counts for this episode and the next, and
	/// saves.
	/// </summary>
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
	/// Converts the 1-based episode to a 0-based row and uses the 0-based level as the column of
	/// totalFoodPerLevel.
	/// </summary>
	void setMissionType()
	{
		Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;
		Variables.currentMissionCount = Constants.totalFoodPerLevel[UserPrefs.currentEpisode-1, UserPrefs.currentLevel];
		
	}
}
