/*
 * Button handlers for the mode-choice popup, each first destroying the SelectionMode-tagged popup:
 * career mode moves to the next menu and saves prefs, free mode loads level 18 or opens an unlock
 * popup, and cancel only closes.
 */
using UnityEngine;

public class SelectionMode : MonoBehaviour {

	public void onBtn_CareerMode()
	{
		if(GameObject.FindGameObjectWithTag("SelectionMode"))
		{
			Destroy(GameObject.FindGameObjectWithTag("SelectionMode"));
		}

		MenuManager.Instance.SwitchNextMenu();
		
		UserPrefs.Save();
	}

	public void onBtn_FreeMode()
	{
		if(GameObject.FindGameObjectWithTag("SelectionMode"))
		{
			Destroy(GameObject.FindGameObjectWithTag("SelectionMode"));
		}

		// Free mode opens only when the first entry of unlockLevelsArrays is at least 6; below
		// that the unlock popup is shown instead.
		if(UserPrefs.unlockLevelsArrays [0] >= 6)
		{
			//Free Mode is level 18 in Batch 1
			Instantiate(Resources.Load("uGUIMenus/Loading"));
			// The level number is set before the state change and scene load, which come after it.
			UserPrefs.currentLevel = 18;
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
			StartCoroutine(MenuManager.Instance.LoadScene(0.2f));
		}
		else
		{
			Instantiate(Resources.Load("uGUIMenus/SelectionModeUnlock"));
		}
	}

	public void btn_Cancel()
	{
		if(GameObject.FindGameObjectWithTag("SelectionMode"))
		{
			Destroy(GameObject.FindGameObjectWithTag("SelectionMode"));
		}
	}
}
