// World jobs: camera (22), the other player (23), NPCs and wildlife (24).
using System.Linq;
using RAIN.Core;
using UnityEngine;
using Xunit;

public class WorldTests
{
	static Host Enter(int level, float wait = 10) { return TestGame.EnterLevel(level, level + 1, wait); }

	static void NoFaults()
	{
		string faults = string.Join("\n", Engine.Log.Where(l => l.StartsWith("Exception")));
		Assert.Equal("", faults);
	}

	static GameObject Target(Host host, string npc, string key)
	{
		return host.Find(npc).GetComponentInChildren<AIRig>().AI.WorkingMemory.GetItem<GameObject>(key);
	}

	[Fact]
	public void TheCameraFollowsTheBullCyclesItsAnglesAndTakesItsPoses()
	{
		Host host = Enter(2);
		GameObject camera = host.Find("Main Camera"), bull = host.Find("Player(Clone)");
		SmoothFollow follow = camera.GetComponent<SmoothFollow>();
		Assert.Null(SmoothFollow.cinematicTarget);
		host.Run("joystick 0 1", "wait 2", "joystick 0 0", "wait 2");
		Assert.InRange(Vector3.Distance(camera.transform.position, bull.transform.position), 8f, 10f);

		UserPrefs.currentCameraControl = 7;
		host.Run("tap btn_Camera");
		Assert.Equal((24f, 16f), (follow.distance, follow.height));
		host.Run("tap btn_Camera");
		Assert.Equal(1, UserPrefs.currentCameraControl);
		Assert.Equal(8f, follow.distance);

		Transform body = bull.transform.Find("EmptyBody");
		host.Run("event Manager SetOverTheShoulderCamera", "wait 2");
		Assert.Equal(bull.transform.Find("OverTheShoulder").localPosition, body.localPosition);
		host.Run("event Manager ResetCamera", "wait 2");
		Assert.Equal(new Vector3(0, 4, -8), body.localPosition);
		host.Run("event Manager LevelCompleteCamera", "wait 2");
		Assert.Equal(bull.transform.Find("BirdsEye").localPosition, body.localPosition);

		SmoothFollow.cinematicTarget = host.Find("Bird1");
		host.Run("wait 3");
		Assert.InRange(Vector3.Distance(camera.transform.position, host.Find("Bird1").transform.position), 7f, 9f);

		Transform lens = host.Find("CameraBody").transform;
		host.Run("touch CameraBody Building1", "wait 1");
		Assert.Equal(7f, lens.localPosition.z, 3);
		host.Run("part CameraBody Building1", "wait 1");
		Assert.Equal(0f, lens.localPosition.z, 3);

		ParticleSystem bubbles = host.Find("Bubbles").GetComponent<ParticleSystem>();
		Assert.False(bubbles.isPlaying);
		SmoothFollow.cinematicTarget = null;
		bull.transform.position = new Vector3(0, -30, 0);
		host.Run("wait 3");
		Assert.True(bubbles.isPlaying);
		NoFaults();
	}

	// The crocodile: its setting is switched on and the bull put away, as its mode would have it.
	static (Host, GameObject) Crocodile(int level)
	{
		Host host = Enter(level);
		host.Find("Player(Clone)").SetActive(false);
		host.Find("World").transform.Find("CrocodileMode").gameObject.SetActive(true);
		host.Run("event Crocodile InitializeJoystick", "event Crocodile InitializeComponents");
		return (host, host.Find("Crocodile"));
	}

	[Fact]
	public void TheCrocodileMovesByItsJoystickBandsSwitchesLandAndWaterAndBites()
	{
		(Host host, GameObject croc) = Crocodile(1);
		Animator anim = croc.GetComponent<Animator>();
		Assert.Null(host.Find("JoystickPopup"));
		host.Run("joystick 0 0.5", "event Crocodile NavigatePlayer");
		Assert.Equal(0.66f, anim.GetFloat("MovementFactor"));
		Assert.Equal(10f / 30f * 0.5f, croc.transform.position.z, 3);
		host.Run("joystick 0 -0.5", "event Crocodile NavigatePlayer");
		Assert.Equal(-0.5f, anim.GetFloat("MovementFactor"));
		host.Run("joystick 0 0.9", "event Crocodile NavigatePlayer");
		Assert.Equal(1f, anim.GetFloat("MovementFactor"));
		Assert.True(anim.GetBool("IsMove"));
		host.Run("wait 1");
		Assert.True(Variables.cameraDistance > 0.5f);

		host.Run("touch Crocodile Lake");
		Assert.True(anim.GetBool("Swim"));
		Assert.True(croc.GetComponent<PlayerIsOnLandOrWater>().OnWater);
		host.Run("touch Crocodile Water1");
		Assert.False(host.Find("Water1").GetComponent<MeshCollider>().enabled);
		host.Run("touch Crocodile Beach");
		Assert.True(anim.GetBool("Walk"));
		Assert.False(anim.GetBool("Swim"));
		host.Run("touch BeachFollower Beach", "wait 2");
		Assert.False(host.Find("Water1").GetComponent<MeshCollider>().enabled);
		host.Run("wait 1.5");
		Assert.True(host.Find("Water1").GetComponent<MeshCollider>().enabled);

		int mission = Variables.currentMissionCount, coins = UserPrefs.totalCoins;
		croc.GetComponentInChildren<NPCDetectorCougarEdition>().isStealthActive = true;
		host.Run("event CougarDetect AttackTarget", "wait 1");
		Assert.Equal(mission - 1, Variables.currentMissionCount);
		Assert.Equal(coins + 20, UserPrefs.totalCoins);
		Assert.Equal("Untagged", host.Find("Male1").tag);
		host.Run("wait 6");
		Assert.Null(host.Find("Male1"));

		host.Run("touch BiteDetector Duck");
		Assert.True(host.Find("Duck").GetComponent<Animator>().GetBool("Death"));
		Assert.True(anim.GetBool("Bite"));
		NoFaults();
	}

	[Fact]
	public void ATouchSpawnsTheJoystickAndItsEndRemovesIt()
	{
		Host host = Enter(1);
		Input.SetTouch(new Vector2(100, 50), TouchPhase.Began);
		host.Run("wait 0.1");
		Assert.Equal(new Vector3(100, 50, 0), GameObject.FindWithTag("Single Joystick").transform.position);
		Input.SetTouch(new Vector2(100, 50), TouchPhase.Ended);
		host.Run("wait 0.1");
		Assert.Null(GameObject.FindWithTag("Single Joystick"));
	}

	[Fact]
	public void NpcsPickTargetsAgainOnArrivalAndWhenThePlayerComesNear()
	{
		Host host = Enter(1);
		GameObject first = Target(host, "Runner", "TargetRun");
		Assert.StartsWith("RunningPoint", first.name);
		Random.InitState(3);
		host.Find("Runner").transform.position = first.transform.position;
		host.Run("wait 0.1");
		Assert.True(Vector3.Distance(host.Find("Runner").transform.position, Target(host, "Runner", "TargetRun").transform.position) >= 5);

		Assert.StartsWith("AnimalRunningPoint", Target(host, "Deer", "Target").name);
		host.Run("touch Swimmer Water");
		Assert.True(host.Find("Swimmer").GetComponent<Animator>().GetBool("Swim"));
		Assert.NotNull(Target(host, "Swimmer", "Target"));

		// The jet ski loops its points; the bull knocks its rider off, who swims away.
		Assert.Equal("JetSkiMovePoint2", Target(host, "JetSki", "Target").name);
		host.Find("JetSki").transform.position = host.Find("JetSkiMovePoint2").transform.position;
		host.Run("wait 0.1");
		Assert.Equal("JetSkiMovePoint3", Target(host, "JetSki", "Target").name);
		host.Find("Player(Clone)").transform.position = host.Find("JetSki").transform.position;
		host.Run("touch JetSki Player(Clone)", "wait 3.5");
		Assert.Null(host.Find("JetSkiRider").transform.parent);
		Assert.False(host.Find("JetSki").GetComponentInChildren<AIRig>().enabled);
		host.Run("touch JetSkiRider Water");
		Assert.True(host.Find("JetSkiRider").GetComponent<Animator>().GetBool("Swim"));

		host.Run("touch NPCRange Runner");
		host.Run("part NPCRange Runner");
		Assert.False(host.Find("Runner").GetComponent<RandomTargetSelection>().enabled);
		Assert.True(host.Find("Runner").GetComponent<Rigidbody>().isKinematic);
		NoFaults();
	}

	[Fact]
	public void TheNpcBullRunsItsRouteSpeedsUpAndGatesOpenAndClose()
	{
		Host host = Enter(1, 2);
		GameObject bull = host.Find("NPCBull1");
		Assert.Equal(new Vector3(200, 0, 0), bull.transform.position);
		host.Run("wait 8");
		Assert.True(bull.transform.position.z > 10);
		Assert.Equal(new Vector3(0, 270, 0), host.Find("Gate2/Door2").transform.localEulerAngles);
		host.Run("touch SpeedUpTrigger NPCBull1");
		Assert.Equal(15f, (float)typeof(NPCBull).GetField("speed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(bull.GetComponent<NPCBull>()));
		Assert.Null(host.Find("SpeedUpTrigger"));

		host.Run("touch Gate1 Player(Clone)", "wait 1");
		Assert.Equal(90f, host.Find("Gate1/Door1").transform.localEulerAngles.y, 2);
		host.Run("touch Gate3 NPCBull1", "wait 1");
		Assert.Equal(0f, host.Find("Gate3/Door1").transform.localEulerAngles.y, 2);

		host.Run("touch Bird1 Player(Clone)");
		host.Find("Bird1").transform.position = host.Find("Player(Clone)").transform.position + new Vector3(0, 0, 3);
		host.Run("wait 1");
		Assert.True(host.Find("Bird1").GetComponent<Animator>().GetBool("IsFly"));
		host.Run("wait 30");
		Assert.Null(host.Find("Bird1"));
	}

	[Fact]
	public void StateBehavioursResetTheirFlags()
	{
		(Host host, GameObject croc) = Crocodile(2);
		Animator anim = croc.GetComponent<Animator>();
		anim.SetBool("Swim", true);
		anim.SetBool("NormalAttack", true);
		anim.SetBool("Attack", true);
		host.Run("state Crocodile Idle", "state Crocodile NormalAttack", "state Crocodile Run");
		Assert.False(anim.GetBool("Swim"));
		Assert.False(anim.GetBool("NormalAttack"));
		Assert.False(anim.GetBool("Attack"));
	}
}
