// The menu scene (Constants.SCENE_MENU) and the menu prefabs under Resources "uGUIMenus/", built as
// the editor would have saved them: objects, names, tags, components, wired fields, button bindings.
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	void RegisterMenuScene()
	{
		Engine.RegisterScene(Constants.SCENE_MENU, BuildMenuScene);
		Resources.Register("uGUIMenus/MainMenu", BuildMainMenu);
		Resources.Register("uGUIMenus/PlayerSelectionMenu", BuildPlayerSelectionMenu);
		Resources.Register("uGUIMenus/SelectionMode", BuildSelectionMode);
		Resources.Register("uGUIMenus/LevelSelectionMenu", BuildLevelSelectionMenu);
		Resources.Register("uGUIMenus/Loading", BuildLoading);
		Resources.Register("uGUIMenus/LevelThankyou", BuildThankyou);
		Resources.Register("Effects/WolfSelectionSmokeEffect", () => Obj("WolfSelectionSmokeEffect"));
	}

	static void BuildMenuScene()
	{
		GameObject managers = Obj("GameManager");
		managers.AddComponent<GameManager>();
		managers.AddComponent<GAManager>();
		managers.AddComponent<SoundManager>();
		managers.AddComponent<SubMenuManager>();
		managers.AddComponent<MenuManager>();
		managers.AddComponent<AdsManager>();
		managers.AddComponent<StoreManager>();
		managers.AddComponent<GCManager>();
		Obj("MermaidData").AddComponent<InitializeMermaidData>();
		Obj("UnityAds").AddComponent<UnityAdsExample>();
		Obj("UnityAdsEventListener").AddComponent<UnityAdsEventListener>();
		Obj("RewardManager").AddComponent<RewardManager>();

		GameObject camera = Obj("Main Camera", null, new Vector3(0, 2, -10), "MainCamera");
		camera.AddComponent<Camera>();
		Obj("Position01", null, new Vector3(0, 2, -10));

		// The three wolves of the player selection, their slots, respawn points and the spot in view.
		WolfSelectionScript selection = Obj("WolfSelection").AddComponent<WolfSelectionScript>();
		selection.camViewPos = Obj("CamViewPos", null, new Vector3(0, 0, -4));
		selection.camPos = camera;
		selection.WolfPositions = new GameObject[3];
		selection.RespawnPositions = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			selection.WolfPositions[i] = Obj("WolfPosition" + (i + 1), null, new Vector3(-4 + 4 * i, 0, 4));
			selection.RespawnPositions[i] = Obj("RespawnPosition" + (i + 1), null, new Vector3(-4 + 4 * i, 0, 12));
			GameObject wolf = Obj("Wolf_" + (i + 1), null, selection.WolfPositions[i].transform.position, "Player");
			wolf.AddComponent<BoxCollider>();
			wolf.AddComponent<Animator>();
			wolf.AddComponent<DummyAnimationEvents>();
		}
	}

	static GameObject BuildMainMenu()
	{
		GameObject menu = Menu("MainMenu", "MainMenu");
		Label(menu.transform, "lbl_Title", "Main Menu");
		Btn(menu.transform, "btn_Play", MenuManager.Instance, "SwitchNextMenu");
		return menu;
	}

	static GameObject BuildPlayerSelectionMenu()
	{
		GameObject menu = Menu("PlayerSelectionMenu", "PlayerSelectionMenu");
		PlayerSelectionListener stats = menu.AddComponent<PlayerSelectionListener>();
		stats.nameText = Label(menu.transform, "lbl_Name");
		stats.descriptionText = Label(menu.transform, "lbl_Description");
		stats.attackText = Label(menu.transform, "lbl_Attack");
		stats.speedText = Label(menu.transform, "lbl_Speed");
		stats.jumpText = Label(menu.transform, "lbl_Jump");
		PlayerBuyController buy = menu.AddComponent<PlayerBuyController>();
		buy.playerButtons = new GameObject[Constants.PLAYER_PRICES.Length];
		for (int i = 0; i < buy.playerButtons.Length; i++)
		{
			buy.playerButtons[i] = Picture(menu.transform, "btn_Player" + (i + 1)).gameObject;
			Picture(buy.playerButtons[i].transform, "Lock");
		}
		buy.buyPanel = Obj("BuyPanel", menu.transform);
		buy.playerPrice = Label(buy.buyPanel.transform, "lbl_Price");
		buy.playerUnlockText = Label(buy.buyPanel.transform, "lbl_Unlock");
		buy.totalCoins = Label(menu.transform, "lbl_TotalCoins");
		buy.coinsSprite = Picture(buy.buyPanel.transform, "img_Coins");
		SelectionMenuButtonHandler buttons = menu.AddComponent<SelectionMenuButtonHandler>();
		foreach (string name in new[] { "btn_Back", "btn_Play", "btn_Coins" })
		{
			Button b = Btn(menu.transform, name, null, null);
			b.onClick.AddPersistentListener(buttons, "onBtnClick", b.gameObject);
		}
		return menu;
	}

	static GameObject BuildSelectionMode()
	{
		GameObject popup = Menu("SelectionMode", "SelectionMode");
		SelectionMode mode = popup.AddComponent<SelectionMode>();
		Btn(popup.transform, "btn_Career", mode, "onBtn_CareerMode");
		Btn(popup.transform, "btn_FreeMode", mode, "onBtn_FreeMode");
		Btn(popup.transform, "btn_Cancel", mode, "btn_Cancel");
		return popup;
	}

	static GameObject BuildLevelSelectionMenu()
	{
		GameObject menu = Menu("LevelSelectionMenu", "LevelSelectionMenu");
		Btn(menu.transform, "btn_Play", MenuManager.Instance, "SwitchNextMenu");
		Btn(menu.transform, "btn_Back", MenuManager.Instance, "SwitchPreviousMenu");
		return menu;
	}

	static GameObject BuildLoading()
	{
		GameObject menu = Menu("Loading");
		menu.AddComponent<TipLoader>().lbl_Tip = Label(menu.transform, "lbl_Tip");
		return menu;
	}

	static GameObject BuildThankyou()
	{
		GameObject popup = Menu("LevelThankyou", "LevelThankyou");
		LevelThankyouListener thanks = popup.AddComponent<LevelThankyouListener>();
		thanks.successful_purchase_text = Picture(popup.transform, "img_Purchase");
		thanks.successul_unlocked_text = Picture(popup.transform, "img_Unlocked");
		Btn(popup.transform, "btn_Ok", thanks, "OnOkBtnClick");
		return popup;
	}
}
