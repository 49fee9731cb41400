// The world: the camera, the other player, NPCs and wildlife.
using System.Linq;
using RAIN.Core;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// Same entry route as the props tests: the level plus one more unlocked, then the given wait.
	/// </summary>
	static Host Enter(int level, float wait = 10) { return TestGame.EnterLevel(level, level + 1, wait); }

	/// <summary>
	/// Joins every logged line that starts with "Exception" and compares the result to an empty
	/// string, so a failure prints those lines.
	/// </summary>
	static void NoFaults()
	{
		string faults = string.Join("\n", Engine.Log.Where(l => l.StartsWith("Exception")));
		Assert.Equal("", faults);
	}

	/// <summary>
	/// Reads a GameObject from the RAIN working memory of the first AIRig in the NPC or its
	/// children, under the given key such as TargetRun.
	/// </summary>
	static GameObject Target(Host host, string npc, string key)
	{
		return host.Find(npc).GetComponentInChildren<AIRig>().AI.WorkingMemory.GetItem<GameObject>(key);
	}

	// Level 4: the camera keeps behind the bull's rig, cycles its modes by the button, closes in at the
	// QTE, follows the last victim and starts the next level at its mode's distance.
	[Fact]
	public void TheCameraFollowsTheBullCyclesItsAnglesAndTakesItsPoses()
	{
		Host host = Enter(4);
		GameObject camera = host.Find("Main Camera");
		SmoothFollow follow = camera.GetComponent<SmoothFollow>();
		// Offset captures the camera variable and looks up the player on each call, so it stays
		// correct after the camera is looked up again at the next level.
		Vector3 Offset() { return camera.transform.position - host.Find("Player(Clone)").transform.position; }
		// The starting offset must be within 0.2 of (0, 4, -8).
		Assert.True(Vector3.Distance(new Vector3(0, 4, -8), Offset()) < 0.2f);

		// Seven taps reach distance 24 and height 16. The eighth brings
		// UserPrefs.currentCameraControl back to 1 with distance 8, so the modes wrap around.
		for (int i = 0; i < 7; i++) host.Run("tap btn_Camera");
		Assert.Equal((24f, 16f), (follow.distance, follow.height));
		host.Run("tap btn_Camera");
		Assert.Equal(1, UserPrefs.currentCameraControl);
		Assert.Equal(8f, follow.distance);

		// The length of (0, 4, -8) is about 8.94, so an offset under 8 after touching BullFighter1
		// shows the camera has closed in.
		host.Run("wait 3", "touch Player(Clone) BullFighter1", "wait 0.5");
		Assert.True(Offset().magnitude < 8f);
		// After the QTE, the kill event and the touch on ArenaCivilian3, the camera's x must match
		// that civilian's x to one decimal.
		host.Run("tap btn_QTE", "event Player(Clone) KillCivilianEvent", "wait 3", "touch Player(Clone) ArenaCivilian3", "wait 3");
		Assert.Equal(host.Find("ArenaCivilian3").transform.position.x, camera.transform.position.x, 1);
		// btn_Next loads the next level, so the camera is looked up again. The offset must return
		// within 0.3 of the start offset.
		host.Run("wait 4", "tap btn_Next", "wait 10");
		camera = host.Find("Main Camera");
		Assert.True(Vector3.Distance(new Vector3(0, 4, -8), Offset()) < 0.3f);

		Transform lens = host.Find("CameraBody").transform;
		// While CameraBody touches Building1 the lens moves to local z 7; parting returns it to 0.
		host.Run("touch CameraBody Building1", "wait 1");
		Assert.Equal(7f, lens.localPosition.z, 3);
		host.Run("part CameraBody Building1", "wait 1");
		Assert.Equal(0f, lens.localPosition.z, 3);

		ParticleSystem bubbles = host.Find("Bubbles").GetComponent<ParticleSystem>();
		Assert.False(bubbles.isPlaying);
		// Dropping the player to y -30 starts the bubbles within three seconds. It also turns fog
		// on in the camera's background colour and removes the skybox.
		host.Find("Player(Clone)").transform.position = new Vector3(0, -30, 0);
		host.Run("wait 3");
		Assert.True(bubbles.isPlaying);
		Assert.True(RenderSettings.fog);
		Assert.Equal(camera.GetComponent<Camera>().backgroundColor, RenderSettings.fogColor);
		Assert.Null(RenderSettings.skybox);
		NoFaults();
	}

	[Fact]
	public void ATouchSpawnsTheJoystickAndItsEndRemovesIt()
	{
		Host host = Enter(2);
		// A finger that begins at screen point (100, 50) spawns the object tagged "Single
		// Joystick" at that point; the ended phase removes it.
		host.Run("finger 100 50 began");
		Assert.Equal(new Vector3(100, 50, 0), GameObject.FindWithTag("Single Joystick").transform.position);
		host.Run("finger 100 50 ended");
		Assert.Null(GameObject.FindWithTag("Single Joystick"));
	}

	// Runners and swimmers pick targets on arrival; the player near blocks the front trigger; out of
	// the EnableDisable zone an NPC sleeps.
	[Fact]
	public void NpcsPickTargetsAgainOnArrivalAndWhenThePlayerComesNear()
	{
		Host host = Enter(2);
		GameObject first = Target(host, "Runner", "TargetRun");
		Assert.StartsWith("RunningPoint", first.name);
		// Seeding Random with 3 makes the next pick repeatable. Moving the runner onto its target
		// counts as arrival, and within 0.1 seconds the new target is at least 5 units away.
		Random.InitState(3);
		host.Find("Runner").transform.position = first.transform.position;
		host.Run("wait 0.1");
		Assert.True(Vector3.Distance(host.Find("Runner").transform.position, Target(host, "Runner", "TargetRun").transform.position) >= 5);
		GameObject target = Target(host, "Runner", "TargetRun");
		// With the player inside both Awareness and FrontCollider the target stays the same
		// object. Leaving Awareness clears DontRunChildTrigger.
		host.Run("touch Runner/Awareness Player(Clone)", "touch Runner/FrontCollider Player(Clone)");
		Assert.Same(target, Target(host, "Runner", "TargetRun"));
		host.Run("part Runner/Awareness Player(Clone)");
		Assert.False(host.Find("Runner").GetComponent<RandomTargetSelection>().DontRunChildTrigger);
		// Leaving the zone disables the deer's IdleToRunAnimal and AIRig; re-entering enables the
		// script again with a non-kinematic rigidbody.
		host.Run("touch Deer EnableDisableZone", "part Deer EnableDisableZone");
		Assert.False(host.Find("Deer").GetComponent<IdleToRunAnimal>().enabled);
		Assert.False(host.Find("Deer").GetComponentInChildren<AIRig>().enabled);
		host.Run("touch Deer EnableDisableZone");
		Assert.True(host.Find("Deer").GetComponent<IdleToRunAnimal>().enabled);
		Assert.False(host.Find("Deer").GetComponent<Rigidbody>().isKinematic);

		Assert.StartsWith("AnimalRunningPoint", Target(host, "Deer", "Target").name);
		// Touching Water sets the swimmer's Swim bool, and its working memory still holds a
		// target.
		host.Run("touch Swimmer Water");
		Assert.True(host.Find("Swimmer").GetComponent<Animator>().GetBool("Swim"));
		Assert.NotNull(Target(host, "Swimmer", "Target"));

		// The jet ski loops its points; the bull knocks its rider off, who swims away.
		Assert.Equal("JetSkiMovePoint2", Target(host, "JetSki", "Target").name);
		// Placing the jet ski on JetSkiMovePoint2 counts as arrival and advances its target to
		// JetSkiMovePoint3.
		host.Find("JetSki").transform.position = host.Find("JetSkiMovePoint2").transform.position;
		host.Run("wait 0.1");
		Assert.Equal("JetSkiMovePoint3", Target(host, "JetSki", "Target").name);
		host.Find("Player(Clone)").transform.position = host.Find("JetSki").transform.position;
		// 3.5 seconds after the bull touches the jet ski the rider has no parent and the jet ski's
		// AIRig is off. The rider then swims on touching water.
		host.Run("touch JetSki Player(Clone)", "wait 3.5");
		Assert.Null(host.Find("JetSkiRider").transform.parent);
		Assert.False(host.Find("JetSki").GetComponentInChildren<AIRig>().enabled);
		host.Run("touch JetSkiRider Water");
		Assert.True(host.Find("JetSkiRider").GetComponent<Animator>().GetBool("Swim"));

		// A touch followed by a part between NPCRange and the runner disables its
		// RandomTargetSelection and makes its rigidbody kinematic.
		host.Run("touch NPCRange Runner");
		host.Run("part NPCRange Runner");
		Assert.False(host.Find("Runner").GetComponent<RandomTargetSelection>().enabled);
		Assert.True(host.Find("Runner").GetComponent<Rigidbody>().isKinematic);
		NoFaults();
	}

	[Fact]
	public void TheNpcBullRunsItsRouteSpeedsUpAndGatesOpenAndClose()
	{
		// Level 1 is entered with a 2 second wait, so the NPC bull is still at its start point of
		// (200, 0, 0).
		Host host = Enter(1, 2);
		GameObject bull = host.Find("NPCBull1");
		Assert.Equal(new Vector3(200, 0, 0), bull.transform.position);
		host.Run("wait 8");
		Assert.True(bull.transform.position.z > 10);
		Assert.Equal(new Vector3(0, 270, 0), host.Find("Gate2/Door2").transform.localEulerAngles);
		host.Run("touch SpeedUpTrigger NPCBull1");
		// Touching SpeedUpTrigger sets NPCBull's private speed to 15 and removes the trigger.
		Assert.Equal(15f, (float)typeof(NPCBull).GetField("speed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(bull.GetComponent<NPCBull>()));
		Assert.Null(host.Find("SpeedUpTrigger"));

		// Gate1 opens to 90 degrees about y for the player, while Gate3 keeps its door at 0 for
		// the NPC bull.
		host.Run("touch Gate1 Player(Clone)", "wait 1");
		Assert.Equal(90f, host.Find("Gate1/Door1").transform.localEulerAngles.y, 2);
		host.Run("touch Gate3 NPCBull1", "wait 1");
		Assert.Equal(0f, host.Find("Gate3/Door1").transform.localEulerAngles.y, 2);

		host.Run("touch Bird1 Player(Clone)", "wait 0.5");
		// Startled, the bird turns away from the bull.
		Transform bird = host.Find("Bird1").transform;
		Assert.True(Vector3.Dot(bird.forward, (bird.position - host.Find("Player(Clone)").transform.position).normalized) > 0.99f);
		// Placed 3 units ahead of the player, the bird sets IsFly within a second and is removed
		// within 30 more.
		host.Find("Bird1").transform.position = host.Find("Player(Clone)").transform.position + new Vector3(0, 0, 3);
		host.Run("wait 1");
		Assert.True(host.Find("Bird1").GetComponent<Animator>().GetBool("IsFly"));
		host.Run("wait 30");
		Assert.Null(host.Find("Bird1"));
	}

	// The bull's attack states clear their bools as they end.
	[Fact]
	public void StateBehavioursResetTheirFlags()
	{
		Host host = Enter(2);
		Animator anim = host.Find("Player(Clone)").GetComponent<Animator>();
		// The taps set both attack bools. Entering JumpAttack clears NormalAttack, and entering
		// Locomotion clears JumpAttack, each through the host's state command.
		host.Run("tap btn_NormalAttack", "tap btn_JumpAttack", "state Player(Clone) NormalAttack");
		Assert.True(anim.GetBool("NormalAttack"));
		host.Run("state Player(Clone) JumpAttack");
		Assert.False(anim.GetBool("NormalAttack"));
		Assert.True(anim.GetBool("JumpAttack"));
		host.Run("state Player(Clone) Locomotion");
		Assert.False(anim.GetBool("JumpAttack"));
	}
}
