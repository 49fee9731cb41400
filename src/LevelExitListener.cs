/*
 * Runs on each button of the pause/exit panel: starting pauses the game through the Manager's
 * PauseResume and mutes enabled sound and music, and BtnOnClick restores them and then branches on
 * the GameObject's own name. Resume and cancel destroy the LevelExit-tagged panel and resume play,
 * restart clears triggers and cinematic events and reloads the gameplay scene by name, and home
 * resets shared state and returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelExitListener : MonoBehaviour {

	private GameObject manager;
	// Use this for initialization
	void Start () {
	
		manager = GameObject.FindWithTag("Manager");

		if (name.Equals("btnCancel"))
		{
		
		}
		
		if (name.Equals("btn_Restart"))
		{

		}
		
		Variables.isPaused = true;
		manager.GetComponent<PauseResume>().Freeze();
		manager.GetComponent<PauseResume>().pauseGame();
		if (UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.MuteSound();
		}
		if (UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.MuteMusic();
		}
		
	}

	public void BtnOnClick()
	{
		if (UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		if (UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		
		if (name.Equals("btn_Resume") || name.Equals("btn_Cancel"))
		{
			Variables.isPaused = false;

			Destroy(GameObject.FindWithTag("LevelExit"));
			
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			manager.GetComponent<PauseResume>().UnFreeze();
			manager.GetComponent<PauseResume>().resumeGame();
		

		}
		else if(name.Equals("btn_Restart"))
		{
			
			Triggers.ClearAll();
			CinematicStarter.ClearEvents();
			
			manager.GetComponent<PauseResume>().UnFreeze();
			manager.GetComponent<PauseResume>().resumeGame();
			Variables.isPaused = false;


			Destroy(GameObject.FindWithTag("LevelExit"));
			

			Application.LoadLevel ("Angry_Bull_env");

		}
		else if(name.Equals("btn_Home"))
		{
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();

			Triggers.ClearAll();
			CinematicStarter.ClearEvents();
			
			Variables.isPaused = false;
			
			manager.GetComponent<PauseResume>().UnFreeze();
			
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			
			// Sound and music are set to match preferences in both directions here, so a setting
			// that is off ends muted rather than left as it was.
			if (UserPrefs.isSound)
			{
				SingeltonBase<SoundManager>.Instance.UnMuteSound();
				
			}
			else
			{
				SingeltonBase<SoundManager>.Instance.MuteSound();
			}
			
			if (UserPrefs.isMusic)
			{
				SingeltonBase<SoundManager>.Instance.UnMuteMusic();
				
			}
			else
			{
				SingeltonBase<SoundManager>.Instance.MuteMusic();
			}
			
			
			// Variables.Reset and StopEverything on the HUD's EventHandler clear level state
			// before the menu loads.
			Variables.Reset();
			GameObject.FindWithTag("Hud").GetComponent<EventHandler>().StopEverything();
			Destroy(GameObject.FindWithTag("LevelExit"));
			

			
			Application.LoadLevel ("MenuScene");
			
			// Application.LoadLevel finishes loading after the current frame, so this state change
			// still runs and replaces the NONE state set above.
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		}
	}


	void setMissionType()
	{
		Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;
		Variables.currentMissionCount = Constants.totalFoodPerLevel[UserPrefs.currentEpisode-1, UserPrefs.currentLevel];
		
	}

}
