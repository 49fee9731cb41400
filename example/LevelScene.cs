// The level scene (Constants.SCENE_EPISODE1) and its Resources prefabs, built as the editor would
// have saved them.
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	const int LevelCount = 19;

	void RegisterLevelScene()
	{
		Engine.RegisterScene(Constants.SCENE_EPISODE1, BuildLevelScene);
		Resources.Register("uGUIMenus/LevelComplete", BuildLevelComplete);
		Resources.Register("uGUIMenus/LevelFail", BuildLevelFail);
		Resources.Register("uGUIMenus/FreeModeComplete", BuildFreeModeComplete);
		Resources.Register("uGUIMenus/LevelExit", BuildLevelExit);
		Resources.Register("uGUIMenus/MissionTypeWriter", BuildMissionTypeWriter);
		Resources.Register("Effects/BloodSplash", () => Effect("BloodSplash"));
		Resources.Register("Effects/BloodSplat", () => Effect("BloodSplat"));
		// The level-fail skip's popups (no listener script in this commit: a title only).
		Resources.Register("uGUIMenus/LevelSkip", () => Popup("LevelSkip", "Skip this level for 50 coins?"));
		Resources.Register("uGUIMenus/OutOfCoins", () => Popup("OutOfCoins", "Not enough coins"));
		RegisterChallengeResources();
		RegisterWorldResources();
		RegisterPropsResources();
	}

	static GameObject Effect(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<ParticleSystem>();
		return go;
	}

	static GameObject Popup(string name, string title)
	{
		GameObject menu = Menu(name, name);
		Label(menu.transform, "lbl_Title", title);
		return menu;
	}

	static void BuildLevelScene()
	{
		GameObject camera = Obj("Main Camera", null, new Vector3(0, 6, -10), "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>();
		Radar radar = camera.AddComponent<Radar>();
		radar.PlayerCamera = camera;
		radar.radarCenterTag = "Player";
		radar.radarBlip1Active = true;
		radar.radarBlip1Tag = "Civilian";
		radar.radarBlip2Active = true;
		radar.radarBlip2Tag = "NPCBull";

		// The joystick: the tagged root keeps the stick; the pad is what pausing hides.
		GameObject joystick = Obj("Joystick", null, "Joystick");
		joystick.AddComponent<RectTransform>();
		joystick.AddComponent<EasyMobileJoystick>();
		GameObject pad = Picture(joystick.transform, "JoystickPad").gameObject;

		EventHandler hud = BuildHud(out GameObject pauseButton);

		GameObject manager = Obj("Manager", null, "Manager");
		PauseResume pause = manager.AddComponent<PauseResume>();
		Set(pause, "btn_pause", pauseButton);
		Set(pause, "joyStick", pad);
		manager.AddComponent<GameOverManager>();
		manager.AddComponent<CameraPositionController>();
		manager.AddComponent<ObjectPoolManager>();
		ScoreEventManager score = manager.AddComponent<ScoreEventManager>();
		Set(score, "eventCanvasGroup", hud.transform.Find("ScoreEvent").GetComponent<CanvasGroup>());
		Set(score, "eventText", hud.transform.Find("ScoreEvent/lbl_ScoreEvent").GetComponent<Text>());

		// The tutorial callouts (joystick, attack, QTE, level 11 tip), in that order.
		GameObject tutorial = Obj("Tutorial", null, "Tutorial");
		tutorial.AddComponent<RectTransform>();
		TutorialController tutor = tutorial.AddComponent<TutorialController>();
		UICallout[] callouts = new UICallout[4];
		string[] calloutNames = { "Joystick", "Attack", "QTE", "Tip" };
		for (int i = 0; i < 4; i++)
		{
			Image bg = Picture(tutorial.transform, "callout_" + calloutNames[i]);
			bg.gameObject.AddComponent<Animator>();
			callouts[i] = new UICallout { bg = bg, text = Label(bg.transform, "lbl_" + calloutNames[i], calloutNames[i]) };
		}
		Set(tutor, "callouts", callouts);

		// The levels: one object each, shown by LevelManager; each runs its own intro cinematic.
		GameObject levels = Obj("Levels", null, "Levels");
		GameObject spawns = Obj("SpawnPositions");
		GameObject lionSpots = Obj("LoinPositions");
		GameObject[] levelObjects = new GameObject[LevelCount];
		Transform[] spawnPositions = new Transform[LevelCount];
		for (int i = 0; i < LevelCount; i++)
		{
			Vector3 at = new Vector3(2 * i, 0, 0);
			levelObjects[i] = Obj("Level" + i, levels.transform, at);
			levelObjects[i].SetActive(false);
			CinematicStarter cinematic = levelObjects[i].AddComponent<CinematicStarter>();
			Transform[] preview = {
				Obj("PreviewPoint1", levelObjects[i].transform, new Vector3(0, 30, -60)).transform,
				Obj("PreviewPoint2", levelObjects[i].transform, new Vector3(0, 20, -30)).transform };
			Set(cinematic, "areaPreviewWaypoints", preview);
			Set(cinematic, "levelStartPoint", Obj("LevelStartPoint", levelObjects[i].transform, new Vector3(0, 6, -10)).transform);
			spawnPositions[i] = Obj("SpawnPosition" + i, spawns.transform, at).transform;
			Obj("LoinPosition" + i, lionSpots.transform, at);
		}
		manager.AddComponent<LoinGenration>().LoinPositionParent = lionSpots.transform;

		// Civilians outside the arena (standing) and inside it (two walking, who flee to safety, the rest
		// standing), as many as the largest targets (Constants.TARGET) ask for.
		GameObject outside = Obj("CiviliansOutside");
		Civilian("Civilian1", outside.transform, new Vector3(-10, 0, 15), true);
		Civilian("Civilian2", outside.transform, new Vector3(-20, 0, 20), true);
		Civilian("Civilian3", outside.transform, new Vector3(-30, 0, 15), true);
		GameObject arena = Obj("CiviliansArena");
		Civilian("ArenaCivilian1", arena.transform, new Vector3(30, 0, 15), false);
		Civilian("ArenaCivilian2", arena.transform, new Vector3(20, 0, 20), false);
		for (int i = 3; i <= 8; i++) Civilian("ArenaCivilian" + i, arena.transform, new Vector3(50 + 5 * (i - 3), 0, 25), true);
		Bystander(arena.transform, new Vector3(40, 0, 40));
		// A prop the level places when it wakes.
		Transform barrelSpot = Obj("BarrelSpot", null, new Vector3(-6, 0, 40)).transform;
		EnvironmentObject barrel = new EnvironmentObject { envObject = Engine.BuildAsset(() => Obj("Barrel")), envObjectPosition = barrelSpot };
		Set(Obj("EnvironmentObjectSpawner").AddComponent<EnvironmentObjectSpawner>(), "obj", new[] { barrel });
		// Safety: reaching one of these counts as an escape.
		GameObject safety = Obj("SafePoints");
		for (int i = 0; i < 2; i++)
		{
			GameObject safe = Obj("SafePoint" + (i + 1), safety.transform, new Vector3(-100 + 200 * i, 0, 100), "destinationWayPointObject");
			safe.AddComponent<BoxCollider>().isTrigger = true;
		}
		GameObject fighterSpots = Obj("BullFighterPositions", null, "BullFighterPositions");
		// The first two spots are in the arena ahead of the bull's spawn on level 4 (the first level that counts
		// bullfighters and slows time for the QTE); a matador stands on each but the third, facing the bull.
		Vector3[] spots = { new Vector3(8, 0, 30), new Vector3(-12, 0, 30), new Vector3(60, 0, 300), new Vector3(28, 0, 30), new Vector3(-32, 0, 30) };
		for (int i = 0; i < spots.Length; i++) Obj("StandingPosition" + (i + 1), fighterSpots.transform, spots[i]);
		BullFighter("BullFighter1", arena.transform, spots[0]);
		BullFighter("BullFighter2", arena.transform, spots[1]);
		BullFighter("BullFighter3", arena.transform, spots[3]);
		BullFighter("BullFighter4", arena.transform, spots[4]);
		GameObject fence = Obj("Fence", null, new Vector3(0, 0, 60), "Fence");
		fence.AddComponent<MeshCollider>().isTrigger = true;
		GameObject corridor = Obj("EntranceCorridor", null, new Vector3(0, 0, 80), "EntranceCorridor");
		corridor.AddComponent<BoxCollider>().isTrigger = true;

		BuildChallenges(manager, hud);
		BuildWorld(manager, camera);
		BuildProps(manager, camera);

		// Set up last: its Awake shows the level and spawns the player.
		LevelManager levelManager = manager.AddComponent<LevelManager>();
		Set(levelManager, "playerPrefab", Engine.BuildAsset(BuildBull));
		Material[] skins = new Material[Constants.PLAYER_PRICES.Length];
		for (int i = 0; i < skins.Length; i++) skins[i] = Material.Create("BullSkin" + (i + 1));
		Set(levelManager, "skins", skins);
		Set(levelManager, "spawnPositions", spawnPositions);
		Set(levelManager, "levels", levelObjects);
		Set(levelManager, "civiliansOutside", outside);
		Set(levelManager, "civiliansArena", arena);

		// The attack buttons: their script finds the spawned bull when it wakes, so they come after LevelManager.
		GameObject attack = Obj("AttackButtons");
		attack.AddComponent<RectTransform>();
		TempGamePlayButtonScipt attackScript = attack.AddComponent<TempGamePlayButtonScipt>();
		Btn(attack.transform, "btn_JumpAttack", attackScript, "JumpAttack");
		Btn(attack.transform, "btn_NormalAttack", attackScript, "NormalAttack");
	}

	static EventHandler BuildHud(out GameObject pauseButton)
	{
		GameObject hud = Menu("Hud", "Hud");
		EventHandler handler = hud.AddComponent<EventHandler>();
		string[,] counters = { { "bg_Timer", "txt_Timer" }, { "bg_BrokenBones", "txt_BrokenBones" }, { "bg_HumansKilled", "txt_HumansKilled" }, { "bg_BullFigtersKilled", "txt_BullFightersKilled" } };
		for (int i = 0; i < 4; i++)
		{
			Image bg = Picture(hud.transform, counters[i, 0]);
			Set(handler, counters[i, 0], bg);
			Set(handler, counters[i, 1], Label(bg.transform, counters[i, 1]));
		}
		hud.transform.Find("bg_BrokenBones").gameObject.AddComponent<Animator>();
		Button qte = Btn(hud.transform, "btn_QTE", handler, "QTESuccessful");
		qte.gameObject.AddComponent<Animator>();
		Set(handler, "QTE", qte);
		RectTransform[] spots = new RectTransform[3];
		for (int i = 0; i < 3; i++) spots[i] = Obj("QTEPosition" + (i + 1), hud.transform).AddComponent<RectTransform>();
		Set(handler, "btnPos", spots);
		handler.LoadingImage = Picture(hud.transform, "LoadingImage").gameObject;
		handler.LoadingImage.SetActive(false);
		pauseButton = Btn(hud.transform, "btn_Pause", handler, "OnPauseClick").gameObject;
		Btn(hud.transform, "btn_Camera", handler, "OnCameraBtnClick");
		Label(hud.transform, "lbl_PointsHUD").gameObject.tag = "lbl_PointsHUD";
		GameObject mission = Obj("MissionObjective", hud.transform);
		mission.AddComponent<RectTransform>();
		mission.AddComponent<CanvasGroup>();
		mission.AddComponent<MissionObjectiveController>().mission_objective_text = Label(mission.transform, "lbl_MissionObjective");
		GameObject scoreEvent = Obj("ScoreEvent", hud.transform);
		scoreEvent.AddComponent<RectTransform>();
		scoreEvent.AddComponent<CanvasGroup>();
		Label(scoreEvent.transform, "lbl_ScoreEvent");
		return handler;
	}

	// The bull the player drives (LevelManager's player prefab).
	static GameObject BuildBull()
	{
		GameObject bull = Obj("Player", null, "Player");
		// The attack states clear their bools as they end.
		Animator animator = bull.AddComponent<Animator>();
		animator.AddBehaviour("NormalAttack", new NormalAttack());
		animator.AddBehaviour("JumpAttack", new JumpAttack());
		bull.AddComponent<Rigidbody>();
		bull.AddComponent<BoxCollider>();
		Obj("BullMesh", bull.transform).AddComponent<SkinnedMeshRenderer>();
		// The camera rig, which the follow camera keeps behind, and its poses (CameraPositionController
		// blends EmptyBody between the others): nearer, beside and above.
		Obj("EmptyBody", bull.transform, Vector3.zero);
		Obj("CloseUp", bull.transform, new Vector3(2, -2, 4));
		Obj("OverTheShoulder", bull.transform, new Vector3(1, -1, 3));
		Obj("BirdsEye", bull.transform, new Vector3(0, 11, 3));
		PlayerController controller = bull.AddComponent<PlayerController>();
		Set(controller, "forwardSpeed", 20f);
		Set(controller, "backwardSpeed", 8f);
		Set(controller, "rotationFactor", 3f);
		Set(controller, "frontDustCloud", Obj("FrontDust", bull.transform).AddComponent<ParticleSystem>());
		Set(controller, "backDustCloud", Obj("BackDust", bull.transform).AddComponent<ParticleSystem>());
		Set(controller, "aggressiveFootStanceDust", Obj("StanceDust", bull.transform).AddComponent<ParticleSystem>());
		// The prey detector the attack buttons arm (KillIt), with its jaw and the spot where prey dies.
		Obj("DyingNPCPosition", bull.transform, new Vector3(0, 0, 3));
		NPCDetectorCougarEdition detector = Obj("NPCDetector", bull.transform, new Vector3(0, 1, 2), "CougarDetect").AddComponent<NPCDetectorCougarEdition>();
		detector.Jaw = Obj("Jaw", bull.transform, new Vector3(0, 1, 2), "Jaw").transform;
		return bull;
	}

	// A civilian: standing (idle), or walking its waypoints and fleeing to the nearest safe point.
	static void Civilian(string name, Transform parent, Vector3 at, bool idle)
	{
		GameObject c = Obj(name, parent, "Civilian");
		c.transform.position = at;
		c.AddComponent<Rigidbody>();
		c.AddComponent<BoxCollider>();
		c.AddComponent<ConstantForce>();
		c.AddComponent<Animator>();
		NPCCiviliansOriginal npc = c.AddComponent<NPCCiviliansOriginal>();
		npc.isIdle = idle;
		npc.isDieable = true;
		if (idle) return;
		npc.isDodgeable = true;
		// The walk (some 25 s at a civilian's pace) and the ways to safety stand beside the civilian, fixed in the scene.
		npc.wayPoints = Obj(name + "WayPoints", parent, at).transform;
		Obj("WayPoint1", npc.wayPoints, new Vector3(0, 0, 250));
		Obj("WayPoint2", npc.wayPoints, new Vector3(200, 0, 400));
		npc.destinationPoints = Obj(name + "DestinationPoints", parent).transform;
		Obj("Destination1", npc.destinationPoints, new Vector3(-100, 0, 100));
		Obj("Destination2", npc.destinationPoints, new Vector3(100, 0, 100));
	}

	// A bystander standing in the arena, whose fall hands its bones to the ragdoll (StairDismount).
	static void Bystander(Transform parent, Vector3 at)
	{
		GameObject c = Obj("Bystander", parent, at, "Civilian");
		c.AddComponent<Rigidbody>();
		c.AddComponent<BoxCollider>();
		c.AddComponent<ConstantForce>();
		c.AddComponent<Animator>();
		c.AddComponent<NPCCivilians>().isIdle = true;
		c.AddComponent<RagdollHelper>();
		c.AddComponent<StairDismount>();
		GameObject spine = Obj("Spine", c.transform, new Vector3(0, 1, 0));
		spine.AddComponent<Rigidbody>().isKinematic = true;
		spine.AddComponent<CapsuleCollider>();
	}

	static void BullFighter(string name, Transform parent, Vector3 at)
	{
		GameObject f = Obj(name, parent, "BullFighter");
		f.transform.position = at;
		f.AddComponent<Animator>();
		// Ground friction, which the engine stand-in has not, as the drag that stops his dodge.
		f.AddComponent<Rigidbody>().drag = 4f;
		f.AddComponent<ConstantForce>();
		// The matador's box is a trigger: the bull's charge meets it in OnTriggerEnter.
		f.AddComponent<BoxCollider>().isTrigger = true;
		f.transform.rotation = Quaternion.Euler(0, 180, 0);
		BullFighterController controller = f.AddComponent<BullFighterController>();
		Set(controller, "speed", 10);
		Set(controller, "evadeForce", 30f);
		Set(controller, "bloodSplash", Engine.BuildAsset(() => Effect("BloodSplat")));
	}

	static GameObject BuildLevelComplete()
	{
		GameObject menu = Menu("LevelComplete", "LevelComplete");
		LevelCompleteListener listener = menu.AddComponent<LevelCompleteListener>();
		Label(menu.transform, "lbl_Title", "Level Complete");
		listener.btn_Home = Btn(menu.transform, "btn_Home", listener, "onHomeBtnClick");
		listener.btn_retry = Btn(menu.transform, "btn_Retry", listener, "onRetryBtnClick");
		listener.btnNext = Btn(menu.transform, "btn_Next", listener, "onNextBtnClick");
		return menu;
	}

	static GameObject BuildLevelFail()
	{
		GameObject menu = Menu("LevelFail", "LevelFail");
		LevelFailListener listener = menu.AddComponent<LevelFailListener>();
		Label(menu.transform, "lbl_Title", "Level Failed");
		Btn(menu.transform, "btn_Home", listener, "onHomeBtnClick");
		Btn(menu.transform, "btn_Retry", listener, "onRetryBtnClick");
		Btn(menu.transform, "btn_Skip", listener, "onSkipBtnClick");
		Btn(menu.transform, "btn_Close", listener, "onCloseBtnClick");
		return menu;
	}

	static GameObject BuildFreeModeComplete()
	{
		GameObject menu = Menu("FreeModeComplete", "FreeModeComplete");
		FreeModeCompleteListener listener = menu.AddComponent<FreeModeCompleteListener>();
		Btn(menu.transform, "btn_Home", listener, "OnHomeClick");
		Btn(menu.transform, "btn_Restart", listener, "OnRestartClick");
		return menu;
	}

	// The pause menu: each button carries its own listener, which acts by the button's name.
	static GameObject BuildLevelExit()
	{
		GameObject menu = Menu("LevelExit", "LevelExit");
		foreach (string name in new[] { "btn_Resume", "btn_Restart", "btn_Home" })
		{
			Button b = Btn(menu.transform, name, null, null);
			b.onClick.AddPersistentListener(b.gameObject.AddComponent<LevelExitListener>(), "BtnOnClick", null);
			if (name == "btn_Resume") b.onClick.AddPersistentListener(b.gameObject.AddComponent<Resume>(), "resumeGame", null);
		}
		return menu;
	}

	static GameObject BuildMissionTypeWriter()
	{
		GameObject panel = Menu("MissionTypeWriter");
		Set(panel.AddComponent<MissionTypeWriterController>(), "levelPrintText", Label(panel.transform, "lbl_Mission"));
		return panel;
	}
}
