// Props: traffic and breakables, device quality, world and menu effects, developer tools.
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

public class PropsTests
{
	/// <summary>
	/// Enter opens the given level with one more level unlocked than its index, then waits the
	/// given seconds of game time.
	/// </summary>
	static Host Enter(int level = 0, float wait = 10) { return TestGame.EnterLevel(level, level + 1, wait); }

	/// <summary>
	/// Reads a non-public instance field by name through reflection, here to see RecordingScript's
	/// private flags.
	/// </summary>
	static object Field(object target, string name)
	{
		return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	[Fact]
	public void CarsDriveStopForTheBullHonkAndBurnAndPropsBreak()
	{
		Host host = Enter();
		// It waits at its first point until it touches it, then heads for the next.
		Transform car = host.Find("Car1").transform;
		float x = car.position.x;
		// The car sits at x = -60, compared to three decimals, until it touches its first point.
		Assert.Equal(-60f, x, 3);
		// One second after touching CarPoint1 the car has moved 9 to 11.5 units along x, about 10
		// units per second.
		host.Run("touch Car1 CarPoint1", "wait 1");
		Assert.InRange(car.position.x - x, 9f, 11.5f);
		// While the player is inside CarStop the car keeps the same x for a full second. Leaving
		// the zone lets it move on more than 9 units in the next second.
		host.Run("touch Player(Clone) CarStop");
		x = car.position.x;
		host.Run("wait 1");
		Assert.Equal(x, car.position.x);
		host.Run("part Player(Clone) CarStop", "wait 1");
		Assert.True(car.position.x > x + 9f);

		AudioSource horn = Camera.main.GetComponent<AudioSource>();
		Assert.False(horn.isPlaying);
		host.Run("touch Car1 HornZone");
		Assert.True(horn.isPlaying);

		// Hitting the car with the player adds a Fire2 clone under the car, gives it upward
		// velocity and logs a vibration.
		host.Run("touch Player(Clone) Car1");
		Assert.NotNull(car.Find("Fire2(Clone)"));
		Assert.True(car.GetComponent<Rigidbody>().velocity.y > 0f);
		Assert.Contains("Handheld.Vibrate", Engine.Log);

		// The wheel-driven car turns onto its path and drives to its second point.
		Transform car2 = host.Find("Car2").transform;
		// After 22 more seconds Car2 sits within x -104 to -96, past z 200, and its rear-left
		// wheel has turned about x.
		host.Run("wait 22");
		Assert.InRange(car2.position.x, -104f, -96f);
		Assert.True(car2.position.z > 200f);
		Assert.True(host.Find("Car2WheelRL").transform.localEulerAngles.x != 0f);

		// Five breakables are hit in one run. The fence shard loses its rigidbody constraints, the
		// hydrant shows water with a splash sound, and the boat and hut are removed. The boat
		// leaves a wood effect and sparks, and two ShatterScatterScript objects appear.
		host.Run("touch Player(Clone) FenceShard1", "touch Player(Clone) Hydrant1", "touch Player(Clone) Boat1", "touch Player(Clone) Hurdle1", "touch Player(Clone) Hut1");
		Assert.Equal(RigidbodyConstraints.None, host.Find("FenceShard1").GetComponent<Rigidbody>().constraints);
		Assert.True(host.Find("HydrantWater").activeSelf);
		Assert.Contains("Sound: WATERSPLASHSOUND", Engine.Log);
		Assert.Null(host.Find("Boat1"));
		Assert.NotNull(host.Find("wood_animation_for_boat_ 1(Clone)"));
		Assert.NotNull(host.Find("Sparks(Clone)"));
		Assert.Null(host.Find("Hut1"));
		Assert.Equal(2, Object.FindObjectsOfType<ShatterScatterScript>().Length);
		// Three seconds later the temporary water, wood and spark objects have all been removed.
		host.Run("wait 3");
		Assert.Null(host.Find("HydrantWater"));
		Assert.Null(host.Find("wood_animation_for_boat_ 1(Clone)"));
		Assert.Null(host.Find("Sparks(Clone)"));
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception") && l.Contains("Props"));
	}

	// The device's memory, as the start reads it.
	[Fact]
	public void DeviceMemoryPicksTheQualityAndShadowsFollowIt()
	{
		// The start reads device memory from UNITY_SYSTEM_MEMORY_SIZE. The finally block clears it
		// so later tests start without the override.
		try
		{
			// With 3000, the start chooses quality level 1, a cull distance of 350 on layer 10, a
			// shadow-casting statue and hard sun shadows.
			System.Environment.SetEnvironmentVariable("UNITY_SYSTEM_MEMORY_SIZE", "3000");
			Host host = Enter();
			Assert.Equal(1, QualitySettings.GetQualityLevel());
			Assert.Equal(3000, StaticVariables.SystemMemorySize);
			Assert.Equal(350f, Camera.main.layerCullDistances[10]);
			Assert.Equal(ShadowCastingMode.On, host.Find("Statue").GetComponent<MeshRenderer>().shadowCastingMode);
			Assert.Equal(LightShadows.Hard, host.Find("Sun").GetComponent<Light>().shadows);

			// Entering again relaunches with 768, which chooses level 0: the ground receives no
			// shadows and the sun casts none.
			System.Environment.SetEnvironmentVariable("UNITY_SYSTEM_MEMORY_SIZE", "768");
			host = Enter();
			Assert.Equal(0, QualitySettings.GetQualityLevel());
			Assert.False(host.Find("Ground").GetComponent<MeshRenderer>().receiveShadows);
			Assert.Equal(LightShadows.None, host.Find("Sun").GetComponent<Light>().shadows);
		}
		finally { System.Environment.SetEnvironmentVariable("UNITY_SYSTEM_MEMORY_SIZE", null); }
	}

	[Fact]
	public void WorldEffectsTurnMoveFadeAndRemoveTheirObjects()
	{
		// Enters with only a 0.1 second wait, then polls in 0.1 second steps, at most 100 times
		// (10 seconds), until SlidePanel exists. The timings below therefore count from its
		// appearance.
		Host host = Enter(0, 0.1f);
		for (int i = 0; i < 100 && host.Find("SlidePanel") == null; i++) host.Run("wait 0.1");
		Transform windmill = host.Find("Windmill").transform, cloud = host.Find("Cloud1").transform;
		float z = windmill.eulerAngles.z, x = cloud.position.x;
		Assert.InRange(host.Find("SlidePanel").transform.position.y, 0.2f, 1f);
		Assert.NotNull(host.Find("ScoreText"));
		host.Run("wait 1");
		// In one second the windmill turns 85 to 95 degrees about z and the cloud moves 1.8 to 2.2
		// units in x, roughly 90 degrees and 2 units per second.
		Assert.InRange(windmill.eulerAngles.z - z, 85f, 95f);
		Assert.InRange(cloud.position.x - x, 1.8f, 2.2f);
		Assert.Null(host.Find("ScoreText"));
		Assert.NotNull(host.Find("Smoke"));
		Transform player = GameObject.FindWithTag("Player").transform;
		// Rain is kept 3 units ahead of the player on z. The signboard must face the camera fully,
		// but the tree billboard only in the horizontal plane, so the camera direction's y is
		// zeroed before its dot product.
		Assert.Equal(player.position.z + 3f, host.Find("Rain").transform.position.z, 3);
		Transform sign = host.Find("Signboard").transform;
		Assert.True(Vector3.Dot(sign.forward, (Camera.main.transform.position - sign.position).normalized) > 0.99f);
		Transform tree = host.Find("TreeBillboard").transform;
		Vector3 toCamera = Camera.main.transform.position - tree.position;
		toCamera.y = 0;
		Assert.True(Vector3.Dot(tree.forward, toCamera.normalized) > 0.99f);

		// After four more seconds the smoke is gone and FadeText's alpha is below half. The
		// thunder sits at LightningPos, both panels are at the origin and the title is at x 0.65.
		host.Run("wait 4");
		Assert.Null(host.Find("Smoke"));
		Assert.True(host.Find("FadeText").GetComponent<MeshRenderer>().material.color.a < 0.5f);
		Assert.Equal(host.Find("LightningPos").transform.position, host.Find("Thunder").transform.position);
		Assert.Equal(Vector3.zero, host.Find("SlidePanel").transform.position);
		Assert.Equal(Vector3.zero, host.Find("AnimalDescriptionPanel").transform.position);
		Assert.Equal(0.65f, host.Find("SlideTitle").transform.position.x, 3);

		// The crowd flashes while the bull is in the stadium.
		ParticleSystem flash = host.Find("CameraFlash1").GetComponent<ParticleSystem>();
		Assert.False(flash.isPlaying);
		// Entering the stadium starts the flash and disables the entry collider, so it triggers
		// once; leaving stops the flash.
		host.Run("touch Player(Clone) StadiumEntry");
		Assert.True(flash.isPlaying);
		Assert.False(host.Find("StadiumEntry").GetComponent<Collider>().enabled);
		host.Run("touch Player(Clone) StadiumExit");
		Assert.False(flash.isPlaying);
		// A restart after the stadium opens the level as the first start does.
		host.Run("touch Player(Clone) StadiumEntry", "touch Player(Clone) StadiumExit", "wait 5", "tap btn_Pause", "tap btn_Restart", "wait 1");
		Assert.False(host.Find("CameraFlash1").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(host.Find("StadiumEntry").GetComponent<Collider>().enabled);

		// The stall rocks and comes back upright; the thunder plays while it is on.
		Transform stall = host.Find("FruitStall").transform;
		// The shakeObject event leaves the stall tilted 0.3 seconds in; one second later it is
		// back to exactly zero about z.
		host.Run("event FruitStall shakeObject", "wait 0.3");
		Assert.NotEqual(0f, stall.eulerAngles.z);
		host.Run("wait 1");
		Assert.Equal(0f, stall.eulerAngles.z);
		host.Run("event Thunder setIsThunderActive true");
		Assert.Contains("Sound: THUNDERSOUND", Engine.Log);

		// LevelCues events: NavMesh1Enabled makes NavMesh1 present, and hidehud removes the Hud
		// object.
		host.Run("event LevelCues NavMesh1Enabled", "event LevelCues hidehud");
		Assert.NotNull(host.Find("NavMesh1"));
		Assert.Null(host.Find("Hud"));
	}

	// Screenshots go to the game's data folder's Desktop, when there is one.
	[Fact]
	public void KWritesNumberedScreenshotsAndTheFpsLabelCounts()
	{
		Host host = Enter(0, 1);
		// Screenshots go under the data path's Assets/Desktop folder. Two presses of k write
		// testscreen-0 and testscreen-1, numbered from zero in press order.
		string desktop = Path.Combine(Application.persistentDataPath, "Assets", "Desktop");
		Directory.CreateDirectory(desktop);
		host.Run("key k", "key k");
		byte[] png = File.ReadAllBytes(Path.Combine(desktop, "testscreen-1.png"));
		// The second file's first four bytes must match a fixed four-byte header.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
		Assert.True(File.Exists(Path.Combine(desktop, "testscreen-0.png")));
		Assert.Contains("lbl_FPS=\"FPS = 30.00\"", host.OpenMenus());
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Contains("Handheld.PlayFullScreenMovie: TestVideo.mp4 (Full, Fill)", Engine.Log);

		RecordingScript recording = Object.FindObjectOfType<RecordingScript>();
		// A Record tap before OnReadyForRecording(true) starts nothing. After it, the first tap
		// sets recording and the second sets stopped, while recording stays true.
		host.Run("tap btn_Record");
		Assert.False((bool)Field(recording, "recording"));
		recording.OnReadyForRecording(true);
		host.Run("tap btn_Record", "tap btn_Record");
		Assert.True((bool)Field(recording, "recording"));
		Assert.True((bool)Field(recording, "stopped"));

		// Without the folder the write fails; the game plays on.
		Directory.Delete(desktop, true);
		host.Run("key k", "wait 1");
		Assert.Contains(Engine.Log, l => l.StartsWith("Exception: DirectoryNotFoundException"));
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
	}
}
