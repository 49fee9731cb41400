// The level scene's traffic, breakables, device quality scripts, world effects and developer tools,
// and their Resources prefabs.
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	/// <summary>
	/// Registers four Resources builders; nothing is built until a registered path is loaded.
	/// </summary>
	static void RegisterPropsResources()
	{
		Resources.Register("uGUIMenus/DecorateHomePopup", () =>
		{
			GameObject popup = Menu("DecorateHomePopup");
			// The congratulations label sits under a Panel child of the popup, not directly under
			// the popup.
			Label(Obj("Panel", popup.transform).transform, "lbl_congratulations");
			return popup;
		});
		Resources.Register("Effects/Fire2", () => Effect("Fire2"));
		// Sparks burst once and clean themselves up.
		Resources.Register("Sparks", () =>
		{
			// The effect emits for 0.5 s and each particle lives 1 s, so the last particles are
			// gone about 1.5 s after the start, with no loop to restart it.
			GameObject sparks = Effect("Sparks");
			ParticleSystem ps = sparks.GetComponent<ParticleSystem>();
			ps.loop = false;
			ps.duration = 0.5f;
			ps.startLifetime = 1f;
			sparks.AddComponent<DestroyParticles>();
			return sparks;
		});
		// The path contains a space before the final 1, and a load must match it exactly.
		Resources.Register("Props/wood_animation_for_boat_ 1", () =>
		{
			GameObject wood = Obj("wood_animation_for_boat_ 1");
			wood.AddComponent<Animator>();
			return wood;
		});
	}

	static void BuildProps(GameObject manager, GameObject camera)
	{
		// The horn plays through the camera's own source.
		AudioSource horn = camera.AddComponent<AudioSource>();
		// The CarHorn clip is 2 seconds long. With playOnAwake off, the source stays silent until
		// something plays it.
		horn.clip = AudioClip.Create("CarHorn", 2f);
		horn.playOnAwake = false;
		camera.AddComponent<OcclusionController>();
		BuildTraffic();
		BuildBreakables();
		BuildDeviceQuality();
		BuildWorldEffects(camera);
		BuildDevTools();
	}

	/// <summary>
	/// Wraps Obj and adds a BoxCollider set as a trigger; the tag defaults to Untagged.
	/// </summary>
	static GameObject Trigger(string name, Transform parent, Vector3 at, string tag = "Untagged")
	{
		GameObject go = Obj(name, parent, at, tag);
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	/// <summary>
	/// Wraps Obj and adds a Rigidbody with a solid, non-trigger BoxCollider.
	/// </summary>
	static GameObject Body(string name, Transform parent, Vector3 at, string tag = "Untagged")
	{
		GameObject go = Obj(name, parent, at, tag);
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>();
		return go;
	}

	static void BuildTraffic()
	{
		GameObject traffic = Obj("Traffic");
		// Car1 drives its waypoints (each a trigger that sends it on), stops for whoever stands in front of it.
		GameObject path = Obj("CarPath1", traffic.transform);
		// The three waypoints are children of CarPath1 and are tagged Waypoint. Car1 starts at
		// (-100, 0.5, 120), 40 units short of CarPoint1 on the same line, with index 0 set on its
		// CarMove.
		Vector3[] points = { new Vector3(-60, 0, 120), new Vector3(60, 0, 120), new Vector3(60, 0, 200) };
		for (int i = 0; i < points.Length; i++) Trigger("CarPoint" + (i + 1), path.transform, points[i], "Waypoint");
		GameObject car = Body("Car1", traffic.transform, new Vector3(-100, 0.5f, 120), "Car");
		CarMove move = car.AddComponent<CarMove>();
		move.PointsParent = path;
		move.index = 0;
		// CarStop is a trigger child of the car, 4 units ahead along the car's local z.
		Trigger("CarStop", car.transform, new Vector3(0, 0, 4)).AddComponent<CarStopScript>();
		// Here x comes from i < 2 and z from i being even: Car1Wheel1 is at (-1, 0, 1.5), Wheel2
		// at (-1, 0, -1.5), Wheel3 at (1, 0, 1.5) and Wheel4 at (1, 0, -1.5).
		for (int i = 0; i < 4; i++) Obj("Car1Wheel" + (i + 1), car.transform, new Vector3(i < 2 ? -1 : 1, 0, i % 2 == 0 ? 1.5f : -1.5f)).AddComponent<WheelRotate>();
		// The horn zone at the crossing: a car entering it honks.
		Trigger("HornZone", traffic.transform, new Vector3(0, 0, 120)).AddComponent<HornAlert>();

		// Car2 is the wheel-collider car that loops its path.
		GameObject path2 = Obj("CarPath2", traffic.transform);
		Obj("Car2Point1", path2.transform, new Vector3(-100, 0, 160));
		Obj("Car2Point2", path2.transform, new Vector3(-100, 0, 260));
		GameObject car2 = Body("Car2", traffic.transform, new Vector3(-140, 0.5f, 160), "Car");
		// Car2 weighs 1200, and the controller is given a center of mass 0.5 below the body's
		// origin.
		car2.GetComponent<Rigidbody>().mass = 1200f;
		CarController controller = car2.AddComponent<CarController>();
		controller.pathGroup = path2.transform;
		controller.centerOfMass = new Vector3(0, -0.5f, 0);
		string[] wheels = { "FL", "FR", "RL", "RR" };
		WheelCollider[] colliders = new WheelCollider[4];
		for (int i = 0; i < 4; i++)
		{
			// This layout is the reverse of Car1's: FL is at (-1, 0, 1.5), FR at (1, 0, 1.5), RL
			// at (-1, 0, -1.5) and RR at (1, 0, -1.5), which matches the wheel names.
			Vector3 at = new Vector3(i % 2 == 0 ? -1 : 1, 0, i < 2 ? 1.5f : -1.5f);
			colliders[i] = Obj("WheelCollider" + wheels[i], car2.transform, at).AddComponent<WheelCollider>();
			// Each wheel mesh shares its collider's position; the two front meshes are tagged FW,
			// and each WheelRotate1 is linked to its own collider.
			GameObject mesh = Obj("Car2Wheel" + wheels[i], car2.transform, at, i < 2 ? "FW" : "Untagged");
			mesh.AddComponent<WheelRotate1>().wheel = colliders[i];
		}
		// The assignments follow the wheels array order: index 0 is FL, 1 is FR, 2 is RL and 3 is
		// RR.
		controller.wheelFL = colliders[0];
		controller.wheelFR = colliders[1];
		controller.wheelRL = colliders[2];
		controller.wheelRR = colliders[3];
	}

	static void BuildBreakables()
	{
		GameObject props = Obj("Breakables");
		// A collectible's outline: touching it tells what to find.
		GameObject silhouette = Obj("lampSilhoutte", props.transform, new Vector3(20, 0, 40));
		silhouette.AddComponent<BoxCollider>().isTrigger = true;
		silhouette.AddComponent<SilhoutteController>();
		GameObject shard = Body("FenceShard1", props.transform, new Vector3(10, 0, 40));
		// FreezeAll locks every position and rotation axis, so the shard's body does not move
		// under physics.
		shard.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		shard.AddComponent<FenceShardController>();
		GameObject hydrant = Obj("Hydrant1", props.transform, new Vector3(-10, 0, 40));
		hydrant.AddComponent<BoxCollider>();
		GameObject water = Effect("HydrantWater");
		// Passing false for worldPositionStays keeps the effect's local placement under the
		// hydrant; the water then starts inactive.
		water.transform.SetParent(hydrant.transform, false);
		water.SetActive(false);
		hydrant.AddComponent<HydrantWaterController>().waterEffect = water;
		GameObject boat = Body("Boat1", props.transform, new Vector3(-40, 0, 140));
		// The boat is kinematic, so physics forces do not move it while its collider still
		// registers contacts.
		boat.GetComponent<Rigidbody>().isKinematic = true;
		boat.AddComponent<PlayerTriggersWithBoat>();
		GameObject hurdle = Obj("Hurdle1", props.transform, new Vector3(0, 0, 30));
		hurdle.AddComponent<BoxCollider>();
		hurdle.AddComponent<HurdleEffectController>();
		// A hut that shatters where the bull strikes it.
		GameObject hut = Body("Hut1", props.transform, new Vector3(20, 0, 50));
		hut.AddComponent<ConstantForce>();
		hut.AddComponent<ShatterTool>();
		hut.AddComponent<ShatterScatterScript>();
		// The shatter toolkit's input helpers: a click shatters, a stroke splits, a click throws a rock.
		GameObject input = Obj("ShatterInput");
		input.AddComponent<MouseShatter>();
		input.AddComponent<MouseSplit>();
		// The rock is built through Engine.BuildAsset as a plain body at the origin and handed to
		// MouseInstantiate as its prefab.
		input.AddComponent<MouseInstantiate>().prefabToInstantiate = Engine.BuildAsset(() => Body("Rock", null, Vector3.zero));
	}

	static void BuildDeviceQuality()
	{
		// ShadowsPerDevice is given exactly one caster (the statue), one receiver (the ground) and
		// one light (the sun), which uses soft shadows.
		GameObject sun = Obj("Sun");
		Light light = sun.AddComponent<Light>();
		light.shadows = LightShadows.Soft;
		GameObject ground = Obj("Ground");
		MeshRenderer groundRenderer = ground.AddComponent<MeshRenderer>();
		GameObject statue = Obj("Statue", null, new Vector3(0, 0, 90));
		MeshRenderer statueRenderer = statue.AddComponent<MeshRenderer>();
		ShadowsPerDevice shadows = Obj("Shadows").AddComponent<ShadowsPerDevice>();
		shadows.ObjectsCastingShadows = new[] { statueRenderer };
		shadows.ObjectsReciveingShadows = new[] { groundRenderer };
		shadows.Lights = new[] { light };
		// Crowd members and a flag that stop animating off-screen.
		GameObject spectator = Obj("Spectator1", null, new Vector3(40, 0, 300));
		spectator.AddComponent<Animator>();
		GameObject body = Obj("SpectatorMesh", spectator.transform);
		body.AddComponent<SkinnedMeshRenderer>();
		// The performance script sits on the skinned mesh child, not on the spectator root that
		// holds the Animator.
		body.AddComponent<RendrerPerformanceOptimization>();
		GameObject flag = Obj("FlagPole", null, new Vector3(-40, 0, 300));
		flag.AddComponent<Animator>();
		GameObject cloth = Obj("FlagCloth", flag.transform);
		cloth.AddComponent<MeshRenderer>();
		cloth.AddComponent<AnimatorManager>();
	}

	static void BuildWorldEffects(GameObject camera)
	{
		GameObject world = Obj("WorldEffects");
		// The windmill is given RotationAmount (0, 0, 90), the cloud a speed of (2, 0, 0), and the
		// river, below, a UV rate of 0.1 along x.
		Obj("Windmill", world.transform, new Vector3(-80, 10, 150)).AddComponent<RotateBehaviour>().RotationAmount = new Vector3(0, 0, 90);
		// The Sparkle effect is left unparented rather than placed under WorldEffects.
		Effect("Sparkle").AddComponent<RotateEffect>();
		Obj("Cloud1", world.transform, new Vector3(0, 50, 200)).AddComponent<TranslateObject>().speed = new Vector3(2, 0, 0);
		GameObject river = Obj("River", world.transform, new Vector3(-40, 0, 140));
		river.AddComponent<MeshRenderer>().sharedMaterial = Material.Create("Water");
		river.AddComponent<ScrollBehaviour>().uvAnimationRate = new Vector2(0.1f, 0);
		Obj("Signboard", world.transform, new Vector3(5, 3, 20)).AddComponent<LookAtBehaviour>();
		Obj("TreeBillboard", world.transform, new Vector3(-5, 3, 20)).AddComponent<LookAtCameraBehaviour>();
		Obj("FruitStall", world.transform, new Vector3(15, 0, 25)).AddComponent<ShakeObject>();
		// LightningPos is tagged with its own name and rotated 30 degrees about z.
		Obj("LightningPos", world.transform, new Vector3(30, 80, 200), "LightningPos").transform.rotation = Quaternion.Euler(0, 0, 30);
		Obj("Thunder", world.transform, new Vector3(0, 80, 200)).AddComponent<ThunderRotation>();
		GameObject rain = Effect("Rain");
		rain.transform.position = new Vector3(0, 20, 0);
		rain.AddComponent<RainPositionController>();
		GameObject sea = Obj("Sea", world.transform, new Vector3(0, 0, 500));
		Mesh waves = new Mesh { name = "SeaPlane" };
		// The four vertices form a unit square on the XZ plane, and the two triangles share the
		// diagonal from vertex 1 to vertex 2.
		waves.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1), new Vector3(1, 0, 1) };
		waves.triangles = new[] { 0, 2, 1, 1, 2, 3 };
		sea.AddComponent<MeshFilter>().sharedMesh = waves;
		sea.AddComponent<MeshRenderer>();
		sea.AddComponent<WavesGenerator>();
		GameObject probe = Obj("SeaReflection", world.transform);
		probe.AddComponent<ReflectionProbe>();
		probe.AddComponent<RealtimeReflection>();
		GameObject mirror = Obj("MirrorCamera", world.transform);
		// The mirror camera starts disabled, so it does not render until something enables it.
		mirror.AddComponent<Camera>().enabled = false;
		mirror.AddComponent<ReflectionCameraControl>();
		Obj("Smoke", world.transform, new Vector3(25, 0, 60)).AddComponent<Destroy>();
		GameObject score = Obj("ScoreText", world.transform, new Vector3(0, 2, 10));
		score.AddComponent<TextMesh>().text = "+100";
		score.AddComponent<ScoreTextScript>();
		GameObject fade = Obj("FadeText", world.transform, new Vector3(0, 4, 10));
		fade.AddComponent<MeshRenderer>().sharedMaterial = Material.Create("FadeTextMaterial");
		fade.AddComponent<fadeOutText>();
		Obj("ExclamationMark", world.transform, new Vector3(0, 3, 300)).AddComponent<ExclamationMarkController>();
		// The stadium crowd's camera flashes, with the stadium's entry and exit triggers.
		GameObject crowd = Obj("StadiumCrowd", null, new Vector3(0, 10, 320));
		for (int i = 0; i < 2; i++) Effect("CameraFlash" + (i + 1)).transform.SetParent(crowd.transform, false);
		// The entry trigger sits at z = 250 and the exit at z = 240. Set writes triggerID 2 and 3
		// by field name, and below writes the two colliders into the flash controller the same
		// way.
		GameObject entry = Trigger("StadiumEntry", null, new Vector3(0, 0, 250));
		Set(entry.AddComponent<Triggers>(), "triggerID", 2);
		GameObject exit = Trigger("StadiumExit", null, new Vector3(0, 0, 240));
		Set(exit.AddComponent<Triggers>(), "triggerID", 3);
		CameraFlashController flashes = crowd.AddComponent<CameraFlashController>();
		Set(flashes, "entryCollider", entry.GetComponent<Collider>());
		Set(flashes, "exitCollider", exit.GetComponent<Collider>());
		// The level's cue object: animation events switch on its parts; another hides the HUD for the intro.
		GameObject cues = Obj("LevelCues");
		GameObjectInvoke invoke = cues.AddComponent<GameObjectInvoke>();
		// Every target of the cue object is created under it through Hidden, so it starts
		// inactive.
		invoke.DynamicObjects1 = Hidden("CardGame", cues.transform);
		invoke.DynamicObjects2 = Hidden("ShopFire", cues.transform);
		invoke.BreakableObjects = Hidden("ExtraBreakables", cues.transform);
		invoke.NavMesh1 = Hidden("NavMesh1", cues.transform);
		invoke.NavMesh2 = Hidden("NavMesh2", cues.transform);
		invoke.AIRig = new[] { Hidden("AIRig1", cues.transform), Hidden("AIRig2", cues.transform) };
		cues.AddComponent<HideHud>();
		// The HUD's blinking feed hint.
		GameObject feed = Obj("FeedHint", GameObject.FindWithTag("Hud").transform);
		feed.AddComponent<RectTransform>();
		feed.AddComponent<CanvasGroup>();
		feed.AddComponent<FeedPlayerController>();
		// Menu slide-ins (iTween), kept here apart from the menu scene.
		Obj("SlidePanel", null, new Vector3(0, 0, 0)).AddComponent<AnimationDown>();
		Obj("AnimalDescriptionPanel", null, new Vector3(0, 0, 0)).AddComponent<AnimationDown>();
		Obj("SlideTitle", null, new Vector3(0, 0, 0)).AddComponent<AnimationRight>();
	}

	/// <summary>
	/// Creates the object under its parent and deactivates it before returning it.
	/// </summary>
	static GameObject Hidden(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	static void BuildDevTools()
	{
		GameObject tools = Obj("DevTools");
		tools.AddComponent<ScreenShot>();
		tools.AddComponent<PlayMovie>();
		// The FPS label is created under the Hud-tagged object and so depends on that object
		// existing, just as the feed hint does.
		Label(GameObject.FindWithTag("Hud").transform, "lbl_FPS").gameObject.AddComponent<CSharpFPS>();
		RecordingScript recording = tools.AddComponent<RecordingScript>();
		// The record button is bound to the RecordingScript on the same DevTools object.
		Btn(tools.transform, "btn_Record", recording, "recordingClicked");
	}
}
