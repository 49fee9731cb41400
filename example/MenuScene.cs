// The menu scene (Constants.SCENE_MENU) and the menu prefabs under Resources "uGUIMenus/", built as
// the editor would have saved them: objects, names, tags, components, wired fields, button bindings.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	/// <summary>
	/// Hands each builder over as an uninvoked delegate, so no object is made here; each builder's
	/// objects appear only when something later calls what was registered for the scene or the
	/// path. Builders that read MenuManager.Instance or GameManager.Instance therefore bind to
	/// whatever those hold when the builder runs, not when it is registered.
	/// </summary>
	void RegisterMenuScene()
	{
		Engine.RegisterScene(Constants.SCENE_MENU, BuildMenuScene);
		Resources.Register("uGUIMenus/MainMenu", BuildMainMenu);
		Resources.Register("uGUIMenus/PlayerSelectionMenu", BuildPlayerSelectionMenu);
		Resources.Register("uGUIMenus/SelectionMode", BuildSelectionMode);
		Resources.Register("uGUIMenus/LevelSelectionMenu", BuildLevelSelectionMenu);
		Resources.Register("uGUIMenus/Loading", BuildLoading);
		Resources.Register("uGUIMenus/LevelThankyou", BuildThankyou);
		// The smoke effect path gives a bare named object with no components.
		Resources.Register("Effects/WolfSelectionSmokeEffect", () => Obj("WolfSelectionSmokeEffect"));
		Resources.Register("uGUIMenus/LevelSettings", BuildLevelSettings);
		Resources.Register("Referrer", BuildReferrer);
		Resources.Register("uGUIMenus/SelectionModeUnlock", BuildSelectionModeUnlock);
		Resources.Register("uGUIMenus/NoMoreAds", BuildNoMoreAds);
		Resources.Register("uGUIMenus/RateUs", BuildRateUs);
		Resources.Register("uGUIMenus/LevelRateUs", BuildLevelRateUs);
		Resources.Register("uGUIMenus/TweetPopup", BuildTweetPopup);
		// Background, RateUs and Loading are the menus built with Menu and no second argument.
		Resources.Register("uGUIMenus/Background", () => Menu("Background"));
		// Blank clips for the SoundManager's sounds, one a name of its sound enums.
		foreach (Type sounds in new[] { typeof(GameManager.SoundState), typeof(SoundManager.playerSounds), typeof(SoundManager.NPCTYPE), typeof(SoundManager).GetNestedType("otherSounds", BindingFlags.NonPublic) })
			foreach (string sound in Enum.GetNames(sounds))
			{
				// otherSounds is private to SoundManager, so it is looked up with
				// BindingFlags.NonPublic; if no nested type has that name, GetNestedType returns
				// null and Enum.GetNames throws. Each lambda captures this local, so a path's clip
				// carries that path's member name.
				string name = sound;
				// The path is "Sounds/" plus the member name, so a member named Jump would give
				// Sounds/Jump and a clip named Jump.
				Resources.Register("Sounds/" + name, () => AudioClip.Create(name));
			}
	}

	/// <summary>
	/// Builds the menu scene's objects in a fixed order: the shared manager object, the
	/// single-purpose service objects, the camera, the wolf selection rig, the social manager and
	/// the display cats.
	/// </summary>
	static void BuildMenuScene()
	{
		// All eight managers sit on one GameObject named GameManager, so a GetComponent call on
		// that object can reach any of them.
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
		GameObject device = Obj("DeviceSpecification");
		device.AddComponent<StaticVariables>();
		device.AddComponent<DeviceSpecificationCheck>();
		Obj("UnityAds").AddComponent<UnityAdsExample>();
		Obj("UnityAdsEventListener").AddComponent<UnityAdsEventListener>();
		Obj("RewardManager").AddComponent<RewardManager>();

		// The camera is tagged MainCamera at (0, 2, -10), and Position01 is placed on the same
		// spot.
		GameObject camera = Obj("Main Camera", null, new Vector3(0, 2, -10), "MainCamera");
		camera.AddComponent<Camera>();
		Obj("Position01", null, new Vector3(0, 2, -10));

		// The three wolves of the player selection, their slots, respawn points and the spot in view.
		WolfSelectionScript selection = Obj("WolfSelection").AddComponent<WolfSelectionScript>();
		// camViewPos is a separate point at (0, 0, -4), while camPos is the camera's own
		// GameObject.
		selection.camViewPos = Obj("CamViewPos", null, new Vector3(0, 0, -4));
		selection.camPos = camera;
		selection.WolfPositions = new GameObject[3];
		selection.RespawnPositions = new GameObject[3];
		// For i = 0..2 the slots sit at x = -4, 0 and 4 with z = 4, and the respawn points sit at
		// the same x with z = 12. For example, i = 1 gives WolfPosition2 at (0, 0, 4) and
		// RespawnPosition2 at (0, 0, 12).
		for (int i = 0; i < 3; i++)
		{
			selection.WolfPositions[i] = Obj("WolfPosition" + (i + 1), null, new Vector3(-4 + 4 * i, 0, 4));
			selection.RespawnPositions[i] = Obj("RespawnPosition" + (i + 1), null, new Vector3(-4 + 4 * i, 0, 12));
			// Each wolf is created unparented and tagged Player; only its starting position is
			// copied from its slot, so moving a slot later does not move the wolf.
			GameObject wolf = Obj("Wolf_" + (i + 1), null, selection.WolfPositions[i].transform.position, "Player");
			wolf.AddComponent<BoxCollider>();
			wolf.AddComponent<Animator>();
			wolf.AddComponent<DummyAnimationEvents>();
		}

		Obj("SocialManager", null, "SocialManager").AddComponent<SocialManager>();
		BuildMenuCats();
	}

	// The cats on show in the selection menu: the first three wear what the outfit toggles choose,
	// the fluffy and the normal cat's models show the saved outfit when the menu scene opens.
	static void BuildMenuCats()
	{
		// Cat i is placed at x = -8 + 2i, z = 6, so Mermaid4 (i = 3) stands at (-2, 0, 6). The
		// special branches for i = 3 and i = 4 only run if Variables.totalCats is at least 4 or 5.
		GameObject cats = Obj("MenuMermaids");
		for (int i = 0; i < Variables.totalCats; i++)
		{
			GameObject cat = Obj("Mermaid" + (i + 1), cats.transform, new Vector3(-8 + 2 * i, 0, 6));
			// The fluffy cat uses the Bip01 rig, so its hats and glasses are put under the head
			// bone rather than under the model root.
			if (i == 3)
			{
				Transform head = Bones(cat.transform, "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head");
				HatsAndGlasses(head);
				// The paths are relative to Bip01/Bip01 Pelvis. The two front feet are reached
				// through the spine and the arms, so they reuse the spine and neck bones that the
				// head path above has already created.
				string[] feet = { "Bip01 L Thigh/Bip01 L Calf/Bip01 L HorseLink/Bip01 L Foot/ShoesRL", "Bip01 R Thigh/Bip01 R Calf/Bip01 R HorseLink/Bip01 R Foot/ShoesRR",
					"Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/ShoesFL", "Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/ShoesFR" };
				foreach (string foot in feet)
				{
					// Bones only creates bones it cannot find, so shared path segments are not
					// duplicated.
					Transform shoes = Bones(cat.transform, "Bip01/Bip01 Pelvis/" + foot);
					// Each shoe name takes the last two characters of its path as a suffix; for
					// example, ".../ShoesRL" gives CanvasRL, CloneRL, LeatherRL, MozaRL and
					// SantaRL, all with their renderers disabled.
					foreach (string shoe in new[] { "Canvas", "Clone", "Leather", "Moza", "Santa" })
						Obj(shoe + foot.Substring(foot.Length - 2), shoes).AddComponent<MeshRenderer>().enabled = false;
				}
				cat.AddComponent<FlufflyCatOutfitController>();
			}
			// The normal cat uses the Bip001 rig, whose head sits one bone deeper than the fluffy
			// cat's, under Neck1.
			if (i == 4)
			{
				HatsAndGlasses(Bones(cat.transform, "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head"));
				cat.AddComponent<NormalCatOutfitController>();
			}
			// Only cats 0 to 2 go on to get the cute outfit setup; cats 3 and 4 keep only the
			// controllers added above.
			if (i >= 3) continue;
			CuteCatOutfitController outfit = cat.AddComponent<CuteCatOutfitController>();
			// The containers are created directly under the cat root, which is why the single-name
			// Find calls below locate them as direct children.
			HatsAndGlasses(cat.transform);
			outfit.hatContainer = cat.transform.Find("Hats");
			outfit.glassesContainer = cat.transform.Find("Glasses");
			// The hair object holds the renderer and a HairTextureHandler with five separate
			// materials, Hair1 to Hair5.
			GameObject hair = Obj("Hair", cat.transform);
			hair.AddComponent<MeshRenderer>();
			HairTextureHandler hairTexture = hair.AddComponent<HairTextureHandler>();
			hairTexture.material1 = Material.Create("Hair1");
			hairTexture.material2 = Material.Create("Hair2");
			hairTexture.material3 = Material.Create("Hair3");
			hairTexture.material4 = Material.Create("Hair4");
			hairTexture.material5 = Material.Create("Hair5");
			outfit.hairContainer = hair.transform;
		}
	}

	// A model's bones down a "a/b/c" path, made where missing.
	static Transform Bones(Transform model, string path)
	{
		// Walks the path one segment at a time. Each Find looks only among the current bone's
		// direct children, and a missing child is created under that bone. For example, "A/B" on a
		// model that has A but no B returns a new B placed under the existing A.
		Transform bone = model;
		foreach (string name in path.Split('/')) bone = bone.Find(name) ?? Obj(name, bone).transform;
		return bone;
	}

	// The hat and glasses containers with every item hidden (the glasses' first item is one mesh,
	// the others two lenses).
	static void HatsAndGlasses(Transform head)
	{
		// Hat1 to Hat5 each carry a renderer that starts disabled, so no hat shows until one is
		// switched on.
		Transform hats = Obj("Hats", head).transform;
		for (int h = 1; h <= 5; h++) Obj("Hat" + h, hats).AddComponent<MeshRenderer>().enabled = false;
		Transform glassesContainer = Obj("Glasses", head).transform;
		// Glasses1 carries its own renderer, while Glasses2 to Glasses5 carry none themselves;
		// their renderers sit one level deeper, on children Lens0 and Lens1.
		for (int g = 1; g <= 5; g++)
		{
			GameObject glasses = Obj("Glasses" + g, glassesContainer);
			if (g == 1) glasses.AddComponent<MeshRenderer>().enabled = false;
			else for (int part = 0; part < 2; part++) Obj("Lens" + part, glasses.transform).AddComponent<MeshRenderer>().enabled = false;
		}
	}

	/// <summary>
	/// The buttons here are bound to MenuManager.Instance and GameManager.Instance as those stand
	/// when this builder runs.
	/// </summary>
	static GameObject BuildMainMenu()
	{
		GameObject menu = Menu("MainMenu", "MainMenu");
		Label(menu.transform, "lbl_Title", "Main Menu");
		Btn(menu.transform, "btn_Play", MenuManager.Instance, "SwitchNextMenu");
		Btn(menu.transform, "btn_Leaderboard", GameManager.Instance, "ShowLeaderBoard");
		Btn(menu.transform, "btn_Achievements", GameManager.Instance, "ShowAchievements");
		Btn(menu.transform, "btn_SignIn", GameManager.Instance, "GoogleSignIn");
		Btn(menu.transform, "btn_Settings", MenuManager.Instance, "OpenSettings");
		SocialButton(menu.transform, "btn_Twitter");
		menu.AddComponent<AdsShowMethod>();
		return menu;
	}

	// A Twitter button: the shared listener on the button itself picks its branch from the name.
	static void SocialButton(Transform parent, string name)
	{
		// Btn gets no target or method, so this button's only binding is the listener added next:
		// a Prime31.SocialManagerListener on the button's own GameObject, whose BtnOnClick takes
		// no argument.
		Button b = Btn(parent, name, null, null);
		b.onClick.AddPersistentListener(b.gameObject.AddComponent<Prime31.SocialManagerListener>(), "BtnOnClick");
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
		// There is one player button per entry of Constants.PLAYER_PRICES, and each button has a
		// Lock picture as a child.
		buy.playerButtons = new GameObject[Constants.PLAYER_PRICES.Length];
		for (int i = 0; i < buy.playerButtons.Length; i++)
		{
			buy.playerButtons[i] = Picture(menu.transform, "btn_Player" + (i + 1)).gameObject;
			Picture(buy.playerButtons[i].transform, "Lock");
		}
		// The buy panel is the buy popup: shown while the chosen player is locked, closed by Yes or No.
		buy.buyPanel = Obj("BuyPopup", menu.transform, "BuyPopup");
		buy.playerPrice = Label(buy.buyPanel.transform, "lbl_Price");
		buy.playerUnlockText = Label(buy.buyPanel.transform, "lbl_Unlock");
		buy.totalCoins = Label(menu.transform, "lbl_TotalCoins");
		buy.coinsSprite = Picture(buy.buyPanel.transform, "img_Coins");
		BuyPopUpController popup = buy.buyPanel.AddComponent<BuyPopUpController>();
		// The popup reads playerButtons[1] to [3], so PLAYER_PRICES needs at least four entries;
		// with fewer, these lines throw IndexOutOfRangeException.
		popup.playerTwoSelect = Picture(buy.playerButtons[1].transform, "img_Coin");
		popup.playerThreeSelectCoin = Picture(buy.playerButtons[2].transform, "img_Coin");
		popup.playerFourSelectCoin = Picture(buy.playerButtons[3].transform, "img_Coin");
		// The popup is given the same Text and Image objects the buy controller already holds, not
		// copies of them.
		popup.buyText = buy.playerUnlockText;
		popup.coinsSprite = buy.coinsSprite;
		// Yes and No share one onBtnClick method, and each passes its own GameObject as the
		// argument so the handler can tell the two buttons apart.
		foreach (string name in new[] { "btn_Yes", "btn_No" })
		{
			Button b = Btn(buy.buyPanel.transform, name, null, null);
			b.onClick.AddPersistentListener(popup, "onBtnClick", b.gameObject);
		}
		// The fifth argument to Btn passes the package constant through to PurchasePackage.
		Btn(buy.buyPanel.transform, "btn_UnlockAll", GameManager.Instance, "PurchasePackage", Constants.PACKAGE_UNLOCK_ALL_PLAYERS);
		SelectionMenuButtonHandler buttons = menu.AddComponent<SelectionMenuButtonHandler>();
		// Back, Play and Coins share SelectionMenuButtonHandler.onBtnClick and are told apart by
		// the GameObject each one passes.
		foreach (string name in new[] { "btn_Back", "btn_Play", "btn_Coins" })
		{
			Button b = Btn(menu.transform, name, null, null);
			b.onClick.AddPersistentListener(buttons, "onBtnClick", b.gameObject);
		}
		// The outfit shop: labels, ropes and the hat, glasses and hair toggles.
		SelectionMenuHandler outfits = menu.transform.Find("btn_Back").gameObject.AddComponent<SelectionMenuHandler>();
		// Each label is both named and tagged with its tag constant, so a lookup by tag finds that
		// exact label.
		foreach (string tag in new[] { Tags.lbl_CoinsPriceSS, Tags.lbl_GemssPriceSS, Tags.lbl_CoinsSelectionMenu, Tags.lbl_GemsSelectionMenu })
			Label(menu.transform, tag).gameObject.tag = tag;
		outfits.hatsRope = Obj("HatsRope", menu.transform).transform;
		outfits.glassesRope = Obj("GlassesRope", menu.transform).transform;
		outfits.hairRope = Obj("HairRope", menu.transform).transform;
		// Toggles makes groups named Hats, Glasses and Hair under the menu, with 5, 5 and 4
		// toggles respectively.
		Toggles<HatsToggleController>(menu.transform, "Hats", "tgl_Hat", 5);
		Toggles<GlassesToggleController>(menu.transform, "Glasses", "tgl_Glasses", 5);
		Toggles<HairToggleController>(menu.transform, "Hair", "tgl_Hair", 4);
		return menu;
	}

	// A toggle group whose toggles call the group's controller with their item number (tgl_Hat1 gives 0).
	static void Toggles<T>(Transform parent, string name, string prefix, int count) where T : MonoBehaviour
	{
		// The group gets a RectTransform and the controller. Each toggle's onValueChanged is bound
		// to the controller with its zero-based index, so tgl_Hair4 passes 3.
		GameObject group = Obj(name, parent);
		group.AddComponent<RectTransform>();
		T controller = group.AddComponent<T>();
		for (int i = 0; i < count; i++)
		{
			GameObject go = Obj(prefix + (i + 1), group.transform);
			go.AddComponent<RectTransform>();
			Toggle toggle = go.AddComponent<Toggle>();
			toggle.onValueChanged.AddPersistentListener(controller, "onToggleClicked", i);
		}
	}

	// The settings panel: each button carries its own listener, which acts by the button's name.
	static GameObject BuildLevelSettings()
	{
		// Each of the four buttons gets its own LevelSettingsListener instance. Only the sound and
		// music buttons are retagged, to btnSound and btnMusic.
		GameObject panel = Menu("LevelSettings", "LevelSettings");
		foreach (string name in new[] { "SoundToggle", "MusicToggle", "RecordingToggle", "btn_Cancel" })
		{
			Button b = Btn(panel.transform, name, null, null);
			if (name == "SoundToggle") b.gameObject.tag = "btnSound";
			if (name == "MusicToggle") b.gameObject.tag = "btnMusic";
			b.onClick.AddPersistentListener(b.gameObject.AddComponent<LevelSettingsListener>(), "BtnOnClick");
		}
		return panel;
	}

	static GameObject BuildReferrer()
	{
		// The six sprites are created in the order of the name array, so any code that indexes
		// ReferenceScript.sprites depends on that order, with sound-on first and ride-on-whale-p
		// last.
		GameObject referrer = Obj("Referrer", null, "Referrer");
		referrer.AddComponent<ReferenceScript>().sprites = new[] { "sound-on", "sound-off", "music-on", "music-off", "ride-on-whale-up", "ride-on-whale-p" }
			.Select(Sprite.Create).ToArray();
		return referrer;
	}

	static GameObject BuildSelectionModeUnlock()
	{
		GameObject popup = Menu("SelectionModeUnlock", "SelectionModeUnlock");
		SelectionModeUnlock unlock = popup.AddComponent<SelectionModeUnlock>();
		Btn(popup.transform, "btn_Video", unlock, "OnBtnVideo");
		Btn(popup.transform, "btn_Cancel", unlock, "OnBtnCancel");
		return popup;
	}

	static GameObject BuildNoMoreAds()
	{
		GameObject popup = Menu("NoMoreAds", "NoMoreAds");
		Label(popup.transform, "lbl_NoMoreAds", "No more ads");
		// The NoMoreAds component is added to the popup in the same call that binds the cancel
		// button to it.
		Btn(popup.transform, "btn_CancelAds", popup.AddComponent<NoMoreAds>(), "OnBtnCancel");
		return popup;
	}

	static GameObject BuildRateUs()
	{
		GameObject popup = Menu("RateUs");
		RateUsConfirmationListener confirm = popup.AddComponent<RateUsConfirmationListener>();
		Label(popup.transform, "lbl_Question", "Do you like the game?");
		Btn(popup.transform, "btn_Yes", confirm, "onBtnYes");
		Btn(popup.transform, "btn_No", confirm, "onBtnNo");
		return popup;
	}

	static GameObject BuildLevelRateUs()
	{
		// The second Menu argument here is "RateUs", which is also the name used for the separate
		// RateUs popup.
		GameObject dialog = Menu("LevelRateUs", "RateUs");
		GameObject stars = Obj("StarsPanel", dialog.transform, "StarsPanel");
		GameObject filled = Obj("FilledStars", dialog.transform);
		GameObject empty = Obj("EmptyStars", dialog.transform);
		// For each of the five stars this creates a toggle under StarsPanel, a filled picture that
		// starts inactive, an empty picture that stays shown, and a Star button with its own
		// RateUsContoller.
		for (int i = 1; i <= 5; i++)
		{
			Obj("Image" + i, stars.transform).AddComponent<Toggle>();
			Picture(filled.transform, "Image" + i).gameObject.SetActive(false);
			Picture(empty.transform, "Image" + i);
			Button star = Btn(dialog.transform, "Star" + i, null, null);
			star.onClick.AddPersistentListener(star.gameObject.AddComponent<RateUsContoller>(), "BtnOnClick");
		}
		// Each of the four dialog buttons gets its own LevelRateUsListener, bound to BtnOnClick
		// with no argument.
		foreach (string name in new[] { "btn_Never", "btn_Later", "btn_Cancel", "btn_Review" })
		{
			Button b = Btn(dialog.transform, name, null, null);
			b.onClick.AddPersistentListener(b.gameObject.AddComponent<LevelRateUsListener>(), "BtnOnClick");
		}
		return dialog;
	}

	static GameObject BuildTweetPopup()
	{
		GameObject popup = Menu("TweetPopup", "TweetPopup");
		// The tweet label is named and tagged TweetField, and its SocialManagerLocalize points
		// back at this same Text.
		Text field = Label(popup.transform, "TweetField", "Playing as the bull!");
		field.gameObject.tag = "TweetField";
		field.gameObject.AddComponent<SocialManagerLocalize>().tweetText = field;
		// All three buttons go through SocialButton, so each one gets its own listener, which
		// picks its branch from the button's name.
		foreach (string name in new[] { "btnPostTweet", "btnCancelTweet", "btnCross" }) SocialButton(popup.transform, name);
		return popup;
	}

	static GameObject BuildSelectionMode()
	{
		GameObject popup = Menu("SelectionMode", "SelectionMode");
		SelectionMode mode = popup.AddComponent<SelectionMode>();
		Btn(popup.transform, "btn_Career", mode, "onBtn_CareerMode");
		Btn(popup.transform, "btn_FreeMode", mode, "onBtn_FreeMode");
		// The cancel button is bound to a method named btn_Cancel on SelectionMode, the same name
		// the button has.
		Btn(popup.transform, "btn_Cancel", mode, "btn_Cancel");
		return popup;
	}

	static GameObject BuildLevelSelectionMenu()
	{
		GameObject menu = Menu("LevelSelectionMenu", "LevelSelectionMenu");
		Btn(menu.transform, "btn_Play", MenuManager.Instance, "SwitchNextMenu");
		Btn(menu.transform, "btn_Back", MenuManager.Instance, "SwitchPreviousMenu");
		// The locked level's unlock for coins.
		GameObject locked = Obj("LockedLevel", menu.transform, "LockedLevelScriptCoinVideo");
		Btn(locked.transform, "btn_UnlockCoins", locked.AddComponent<RewardManager>(), "CurrencyBasedUnlockLevel");
		return menu;
	}

	static GameObject BuildLoading()
	{
		GameObject menu = Menu("Loading");
		// The tip label is created as a child of the menu and assigned to TipLoader.lbl_Tip in the
		// same statement.
		menu.AddComponent<TipLoader>().lbl_Tip = Label(menu.transform, "lbl_Tip");
		return menu;
	}

	static GameObject BuildThankyou()
	{
		GameObject popup = Menu("LevelThankyou", "LevelThankyou");
		LevelThankyouListener thanks = popup.AddComponent<LevelThankyouListener>();
		// The purchase and unlocked pictures are both created here; the listener holds one
		// reference to each.
		thanks.successful_purchase_text = Picture(popup.transform, "img_Purchase");
		thanks.successul_unlocked_text = Picture(popup.transform, "img_Unlocked");
		Btn(popup.transform, "btn_Ok", thanks, "OnOkBtnClick");
		return popup;
	}
}
