/*
 * Handles the two buttons of the free-mode completion screen: both restore music when sound is
 * enabled, clear triggers and cinematic events, unfreeze and resume through the PauseResume
 * component on the Manager-tagged object, request the level-end ad and switch game state before
 * leaving the level.
 */
using UnityEngine;
using RAIN.Core;
using UnityEngine.UI;

public class FreeModeCompleteListener : MonoBehaviour {

	public void OnHomeClick () {


		if (UserPrefs.isSound)
		{

			SingeltonBase<SoundManager>.Instance.UnMuteMusic();

		}

		Triggers.ClearAll();
		CinematicStarter.ClearEvents();



		GameObject manager = GameObject.FindWithTag("Manager");
		manager.GetComponent<PauseResume>().UnFreeze();
		manager.GetComponent<PauseResume>().resumeGame();
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);

		// Home loads the menu scene by name, while restart below shows the loading overlay and
		// loads through the MenuManager coroutine with scene index 1.
		Application.LoadLevel ("MenuScene");
	}

	public void OnRestartClick ()
	{

		if (UserPrefs.isSound)
		{
			
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			
		}
		Instantiate(Resources.Load("uGUIMenus/Loading"));

		Triggers.ClearAll();
		CinematicStarter.ClearEvents();

		GameObject manager = GameObject.FindWithTag("Manager");
		manager.GetComponent<PauseResume>().UnFreeze();
		manager.GetComponent<PauseResume>().resumeGame();
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		
		StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1));
	}
}
