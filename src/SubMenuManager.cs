using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opens the menu of each game state: the prefab "uGUIMenus/NAME" from Resources, whose own
/// listener script does the rest. A new state closes the menu opened for the one before; a state
/// without a menu just closes it. The thank-you and out-of-coins popups open over the menu that is
/// open, which stays. Menus are children of this manager, so one opened just before a scene load
/// (the main menu on the way home) is still shown in the new scene.
/// </summary>
public class SubMenuManager : SingeltonBase<SubMenuManager>
{
	private const string MENUS_PATH = "uGUIMenus/";
	// The dimmed backdrop that popup panels ask for (see EnableBackground).
	private const string BACKGROUND_MENU = "Background";

	// The prefab of each state's menu; the prefab's root carries the tag its listener looks up.
	private static readonly Dictionary<GameManager.GameState, string> menuNames = new Dictionary<GameManager.GameState, string>
	{
		{ GameManager.GameState.MAINMENU, "MainMenu" },
		{ GameManager.GameState.PLAYERSELECTIONMENU, "PlayerSelectionMenu" },
		{ GameManager.GameState.LEVELSELECTIONMENU, "LevelSelectionMenu" },
		{ GameManager.GameState.LEVELCOMPLETE, "LevelComplete" },
		{ GameManager.GameState.LEVELFAIL, "LevelFail" },
		{ GameManager.GameState.FREEMODE, "FreeModeComplete" },
		{ GameManager.GameState.RATEUS, "RateUs" },
		{ GameManager.GameState.PAUSEMENU, "LevelExit" },
		{ GameManager.GameState.LEVELSETTINGS, "LevelSettings" },
		{ GameManager.GameState.THANKYOU, "LevelThankyou" },
		{ GameManager.GameState.LEVELSKIP, "LevelSkip" },
		{ GameManager.GameState.OUTOFCOINS, "OutOfCoins" }
	};

	// After a purchase the thank-you popup sits over the store or selection menu (the selection
	// menu's Play button removes it); the out-of-coins popup sits over the buy popup.
	private static readonly HashSet<GameManager.GameState> popupStates = new HashSet<GameManager.GameState>
	{
		GameManager.GameState.THANKYOU,
		GameManager.GameState.OUTOFCOINS
	};

	private GameObject menu;
	private GameObject popup;
	private GameObject background;

	public void SwitchMenu(GameManager.GameState state)
	{
		bool isPopup = popupStates.Contains(state);
		Close(popup);
		popup = null;
		if (!isPopup)
		{
			Close(menu);
			menu = null;
		}
		if (background != null)
		{
			background.SetActive(false);
		}

		string menuName;
		if (!menuNames.TryGetValue(state, out menuName)) return;
		GameObject opened = Open(menuName);
		if (isPopup) popup = opened;
		else menu = opened;
	}

	/// <summary>
	/// Shows the backdrop behind a popup panel (the settings panel, the rating dialog); the next
	/// menu switch hides it again. Nothing shows when the game has no backdrop prefab.
	/// </summary>
	public void EnableBackground()
	{
		if (background == null)
		{
			background = Open(BACKGROUND_MENU);
			if (background == null) return;
		}
		background.SetActive(true);
	}

	private GameObject Open(string menuName)
	{
		Object prefab = Resources.Load(MENUS_PATH + menuName);
		if (prefab == null) return null;
		GameObject opened = (GameObject)Instantiate(prefab, transform);
		opened.name = menuName;
		return opened;
	}

	private void Close(GameObject opened)
	{
		if (opened != null)
		{
			Destroy(opened);
		}
	}
}
