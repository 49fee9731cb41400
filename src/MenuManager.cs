using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Walks the menu sequence: main menu, player selection, level selection, then play (the level
/// scene is loaded behind the loading screen).
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
	/// <summary>
	/// Set when a level load starts; the level scene clears it once its loading is over.
	/// </summary>
	public static bool loadingCalled;

	// This game has no vehicle menu between the selections.
	public bool isVehicleMenuPresent = false;

	private static readonly GameManager.GameState[] menuSequence =
	{
		GameManager.GameState.MAINMENU,
		GameManager.GameState.PLAYERSELECTIONMENU,
		GameManager.GameState.LEVELSELECTIONMENU
	};

	// Where the player is in the sequence, kept while a popup state (out of coins, thank you)
	// is the current game state.
	private int menuIndex;
	private bool levelLoadPending;

	// The menu scene opens on its menu, a frame later, once every Start (the GameManager's loads
	// the progress) has run. A manager first made in a level scene opens none.
	IEnumerator Start()
	{
		yield return null;
		if (Application.loadedLevelName == Constants.SCENE_MENU)
		{
			StartMenu();
		}
	}

	/// <summary>
	/// Opens the menu the player is at again (its content may have changed). Nothing while a level
	/// is loading.
	/// </summary>
	public void StartMenu()
	{
		GameManager.GameState state = SingeltonBase<GameManager>.Instance.GetCurrentGameState();
		if (state == GameManager.GameState.LOADING) return;

		int index = Array.IndexOf(menuSequence, state);
		if (index < 0)
		{
			// Out of the sequence (a popup state such as out of coins, or the launch): back to the
			// menu the player was at, the main menu at first.
			SingeltonBase<GameManager>.Instance.ChangeState(menuSequence[menuIndex]);
		}
		else
		{
			menuIndex = index;
			SingeltonBase<SubMenuManager>.Instance.SwitchMenu(state);
		}
	}

	public void SwitchNextMenu()
	{
		int index = CurrentIndex();
		if (index + 1 < menuSequence.Length)
		{
			menuIndex = index + 1;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, menuSequence[menuIndex]);
		}
		else
		{
			// Past the level selection: play. Free mode is no career level: after it, the furthest
			// unlocked level is played.
			if (UserPrefs.currentLevel >= Constants.levelsPerEpisode)
			{
				UserPrefs.currentLevel = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] - 1;
			}
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
			StartCoroutine(LoadScene(0));
		}
	}

	public void SwitchPreviousMenu()
	{
		int index = CurrentIndex();
		if (index > 0)
		{
			menuIndex = index - 1;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, menuSequence[menuIndex]);
		}
	}

	/// <summary>
	/// The main menu's settings button; the settings panel returns to the state it was opened from.
	/// </summary>
	public void OpenSettings()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);
	}

	int CurrentIndex()
	{
		int index = Array.IndexOf(menuSequence, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
		if (index >= 0)
		{
			menuIndex = index;
		}
		return menuIndex;
	}

	/// <summary>
	/// Goes to the loading state with one loading screen (the caller's, else its own), then loads the level
	/// scene after the delay. Callers run it on their own menus, which that state closes, so the wait
	/// itself runs on this manager.
	/// </summary>
	public IEnumerator LoadScene(float delay)
	{
		if (!levelLoadPending)
		{
			levelLoadPending = true;
			loadingCalled = true;
			// The level scene's scripts load the progress again, so the level chosen is saved first.
			UserPrefs.Save();
			if (FindObjectOfType<TipLoader>() == null)
			{
				Instantiate(Resources.Load("uGUIMenus/Loading"));
			}
			// The missions of the level about to start, as the level listeners set them for the
			// next one (free mode, level 18, has none in the table).
			if (UserPrefs.currentLevel < Constants.totalFoodPerLevel.GetLength(1))
			{
				Variables.currentMissionCount = Constants.totalFoodPerLevel[UserPrefs.currentEpisode - 1, UserPrefs.currentLevel];
			}
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.LOADING)
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LOADING);
			}
			StartCoroutine(LoadLevelAfter(delay));
		}
		yield break;
	}

	IEnumerator LoadLevelAfter(float delay)
	{
		yield return new WaitForSeconds(delay);
		levelLoadPending = false;
		Application.LoadLevel(Constants.SCENE_EPISODE1);
	}

	/// <summary>
	/// A paid purchase thanks the player.
	/// </summary>
	public void PurchaseProductResult(string package, bool result)
	{
		if (result)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.THANKYOU);
		}
	}
}
