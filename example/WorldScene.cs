// The level scene's world: camera helpers, NPCs and wildlife,
// and their Resources prefabs.
using UnityEngine;
using UnityEngine.UI;
using RAIN.Core;

public partial class Host
{
	static void RegisterWorldResources()
	{
		Resources.Register("Effects/HumanBlood", () => Effect("HumanBlood"));
		Resources.Register("Effects/AttackEffect", () => Effect("AttackEffect"));
		Resources.Register("ComicEffect", () => Effect("ComicEffect"));
		Resources.Register("Single Joystick", () =>
		{
			GameObject stick = Obj("Single Joystick", null, "Single Joystick");
			stick.AddComponent<RectTransform>();
			stick.AddComponent<EasyMobileJoystick>();
			return stick;
		});
	}

	/// <summary>
	/// The camera helpers are children of the camera, so they follow it. Everything under the new
	/// "World" root is placed at fixed positions given here. The NPCs are built by Npc first, and
	/// the later lines rely on the Animator and the "AI" child's AIRig that Npc adds.
	/// </summary>
	static void BuildWorld(GameObject manager, GameObject camera)
	{
		// The camera's helpers: bubbles below the waterline, and a body that moves in at buildings.
		GameObject underWater = Obj("UnderWater", camera.transform, Vector3.zero);
		Obj("Bubbles", underWater.transform).AddComponent<ParticleSystem>().playOnAwake = false;
		underWater.AddComponent<UnderWater>().underwaterLevel = 0;
		GameObject body = Obj("CameraBody", camera.transform, Vector3.zero);
		// The sphere is a trigger, and it gets a Rigidbody because Unity only sends trigger
		// messages when one of the two colliders has a Rigidbody. It is kinematic so physics never
		// moves it away from the camera.
		body.AddComponent<SphereCollider>().isTrigger = true;
		body.AddComponent<Rigidbody>().isKinematic = true;
		Set(body.AddComponent<CameraCollisionController>(), "cameraBodyTransform", body.transform);
		Obj("Building1", null, new Vector3(-60, 0, -40), "Building").AddComponent<BoxCollider>();
		camera.AddComponent<JoyStickInsantiate>();

		GameObject world = Obj("World");
		// The waypoint registry: running points, animal points and the jet skis' loop.
		Refrences refs = Obj("Refrences", world.transform).AddComponent<Refrences>();
		// With these arguments, "RunningPoints" gets children RunningPoint1 to RunningPoint4 at
		// local z 0, 30, 60 and 90, under a parent at (-200, 0, 0).
		refs.RunningPointsParent = Points("RunningPoints", world.transform, new Vector3(-200, 0, 0), 4, 30);
		refs.AnimalRunningPointsParent = Points("AnimalRunningPoints", world.transform, new Vector3(-200, 0, 100), 3, 20);
		refs.JetSkiMovePointsParent = Points("JetSkiMovePoints", world.transform, new Vector3(-300, 0, 0), 4, 40);

		// aware is true, so the runner gets the Awareness trigger and PerformanceOptimization from
		// Npc.
		GameObject runner = Npc("Runner", world.transform, new Vector3(-190, 0, -20), "Enemy", true);
		runner.AddComponent<RandomTargetSelection>();
		Trigger("FrontCollider", runner.transform).AddComponent<ChangePathFrontColliderTrigger>();
		// GetComponent finds an Animator here only because Npc has just added one.
		Animator runnerAnimator = runner.GetComponent<Animator>();
		runnerAnimator.AddBehaviour("Walk", new WalkForNPC());
		runnerAnimator.AddBehaviour("Run", new RunForNPC());
		runnerAnimator.AddBehaviour("Death", new Death());

		GameObject deer = Npc("Deer", world.transform, new Vector3(-190, 0, 80), "Animal", true);
		deer.AddComponent<IdleToRunAnimal>();
		Trigger("FrontCollider", deer.transform).AddComponent<IdleToRunAnimalFrontCollider>();

		GameObject swimmer = Npc("Swimmer", world.transform, new Vector3(-250, 0, 0), "Animal", true);
		swimmer.AddComponent<StartSwimming>();
		Trigger("FrontCollider", swimmer.transform).AddComponent<SwimChangePathTriggerCollider>();

		// A jet ski with its rider aboard (asleep until thrown), and a rider already in the water.
		GameObject ski = Npc("JetSki", world.transform, new Vector3(-320, 0, 0), "Untagged", false);
		Jet_Ski_Move skiMove = ski.AddComponent<Jet_Ski_Move>();
		GameObject rider = Obj("JetSkiRider", ski.transform, new Vector3(0, 1, 0));
		rider.AddComponent<Animator>();
		rider.AddComponent<Rigidbody>().isKinematic = true;
		// The rider's collider, its StartSwimming script and its RiderAI child all start switched
		// off. The ski's Jet_Ski_Move holds references to both the rider and its AI object.
		rider.AddComponent<BoxCollider>().enabled = false;
		GameObject riderAI = Obj("RiderAI", rider.transform);
		StartSwimming riderSwim = rider.AddComponent<StartSwimming>();
		// The rig the swim script drives is the AIRig on RiderAI, a child of the rider, not one
		// made by Npc.
		riderSwim.Rig = riderAI.AddComponent<AIRig>();
		riderSwim.enabled = false;
		riderAI.SetActive(false);
		skiMove.CharacterChild = rider;
		skiMove.CharacterAI = riderAI;
		GameObject swimRider = Npc("JetSkyRider", world.transform, new Vector3(-330, 0, 20), "Untagged", false);
		JetSkyCharacter skyRider = swimRider.AddComponent<JetSkyCharacter>();
		skyRider.Anim = swimRider.GetComponent<Animator>();
		// GetComponentInChildren reaches the AIRig on the "AI" child that Npc created.
		skyRider.Rig = swimRider.GetComponentInChildren<AIRig>();
		Obj("Water", world.transform, new Vector3(-300, -1, 0), "Water").AddComponent<BoxCollider>();
		Obj("Land", world.transform, new Vector3(-200, -1, 0), "Land").AddComponent<BoxCollider>();

		// The NPC bull's route, its speed-up trigger and the gates.
		GameObject npcBull = Obj("NPCBull1", world.transform, new Vector3(200, 0, 0), "NPCBull");
		npcBull.AddComponent<Animator>();
		npcBull.AddComponent<Rigidbody>();
		npcBull.AddComponent<BoxCollider>();
		NPCBull bull = npcBull.AddComponent<NPCBull>();
		// "NPCBullRoute" has no trailing s, so its points are NPCBullRoute1 to NPCBullRoute3, at
		// local z 0, 50 and 100 from (200, 0, 50).
		Set(bull, "waypoints", Points("NPCBullRoute", world.transform, new Vector3(200, 0, 50), 3, 50));
		Set(bull, "speed", 10f);
		Set(Trigger("SpeedUpTrigger", world.transform).AddComponent<Triggers>(), "triggerID", 0);
		// A gate's z is 120 + 20 * id. Gate1 (id 0) sits at 120, Gate3 (id 1) at 140 and Gate2 (id
		// 2) at 160, so name order and position order differ.
		Gate("Gate1", world.transform, 0, false, true);
		Gate("Gate2", world.transform, 2, false, false);
		Gate("Gate3", world.transform, 1, true, true);

		// Ambient life and range culling.
		GameObject bird = Obj("Bird1", world.transform, new Vector3(-100, 0, -100));
		bird.AddComponent<Animator>();
		bird.AddComponent<Rigidbody>();
		bird.AddComponent<SphereCollider>().isTrigger = true;
		bird.AddComponent<BirdsController>();
		GameObject shouter = Obj("ShoutingMan", world.transform, new Vector3(-120, 0, -100));
		shouter.AddComponent<Animator>();
		Trigger("ShoutTrigger", shouter.transform).AddComponent<ShoutingMan>();
		GameObject soldier = Obj("Soldier", world.transform, new Vector3(-140, 0, -100));
		soldier.AddComponent<Animator>();
		soldier.AddComponent<SphereCollider>().isTrigger = true;
		soldier.AddComponent<NPCAttackController>();
		Trigger("NPCRange", world.transform).AddComponent<NPCDisableEnableInSpecificRange>();
		// This tag is the EnableDisable zone that Npc's aware NPCs are put to sleep outside of.
		Trigger("EnableDisableZone", world.transform, "EnableDisable");
	}

	/// <summary>
	/// Builds an empty parent at the given position with count children spaced step apart along
	/// local z. When count is 0, only the parent is made.
	/// </summary>
	static Transform Points(string name, Transform parent, Vector3 at, int count, float step)
	{
		Transform points = Obj(name, parent, at).transform;
		// TrimEnd strips every trailing 's', so "JetSkiMovePoints" yields JetSkiMovePoint1 and so
		// on.
		for (int i = 0; i < count; i++) Obj(name.TrimEnd('s') + (i + 1), points, new Vector3(0, 0, step * i));
		return points;
	}

	// An NPC body: animator, rigidbody, solid collider, a RAIN rig child and (if it notices the
	// player) a trigger around it, on a child of its own; those that notice the player sleep out of
	// the EnableDisable zone.
	static GameObject Npc(string name, Transform parent, Vector3 at, string tag, bool aware)
	{
		GameObject npc = Obj(name, parent, at, tag);
		npc.AddComponent<Animator>();
		// Gravity is off on every NPC body, wildlife included.
		npc.AddComponent<Rigidbody>().useGravity = false;
		npc.AddComponent<BoxCollider>();
		// The same aware flag also decides PerformanceOptimization below, so an NPC with a trigger
		// always gets it.
		if (aware) Obj("Awareness", npc.transform).AddComponent<SphereCollider>().isTrigger = true;
		Obj("AI", npc.transform).AddComponent<AIRig>();
		if (aware) npc.AddComponent<PerformanceOptimization>();
		return npc;
	}

	/// <summary>
	/// The trigger box sits at the parent's origin and is "Untagged" unless a tag is given.
	/// </summary>
	static GameObject Trigger(string name, Transform parent, string tag = "Untagged")
	{
		GameObject go = Obj(name, parent, Vector3.zero, tag);
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	static void Gate(string name, Transform parent, int id, bool open, bool interactable)
	{
		// The gate's BoxCollider is its trigger, and it is handed to the controller as
		// gateCollider. Door1 and Door2 are empty children at the gate's own position.
		GameObject gate = Obj(name, parent, new Vector3(0, 0, 120 + 20 * id));
		BoxCollider trigger = gate.AddComponent<BoxCollider>();
		trigger.isTrigger = true;
		GateController controller = gate.AddComponent<GateController>();
		Set(controller, "gateID", id);
		Set(controller, "gateCollider", trigger);
		Set(controller, "door1", Obj("Door1", gate.transform).transform);
		Set(controller, "door2", Obj("Door2", gate.transform).transform);
		Set(controller, "isOpen", open);
		Set(controller, "isInteractable", interactable);
	}
}
