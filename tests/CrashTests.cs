/*
 * Checks the crash side of the game: falling into water shows the crash screen and then respawns a
 * reset car, walls swap the car's look, spawners leave a short-lived car, distance from the centre
 * warns and then ends the game, and portals move the car. Each test rebuilds the scene with
 * Host.Build, drives it with typed commands and reads objects by name. Frame counts assume the 60
 * frames a second that the frame counter test shows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CrashTests {
	/// <summary>
	/// Reads the Image colour of a button found by name, so assertions can compare it with
	/// Color.green or Color.white.
	/// </summary>
	static Color ColorOf (string button) => Host.Get<Image>(button).color;

	[Fact]
	public void DrivingIntoTheWaterShowsTheCrashAndRespawnsTheCar () {
		// Turns on everything a respawn must undo: both buttons green, turbines started and wings
		// opened, with 60 frames for them to take effect.
		Host.Build("send Play2 click; run 1; send Accelerate changecolor; send Fly changecolor; send Turbines starto; send Wings starto; run 60");
		// Puts the car at y -4.4, which this test treats as under the water.
		Host.Car.position = new Vector3(0, -4.4f, 80);
		Host.Do("run 2");
		Assert.False(Host.Get("Game").activeSelf);
		Assert.True(Host.Get("Crash").activeSelf);
		// Music drops to 0.2 during the crash and is expected back at 0.35 after the respawn.
		Assert.Equal(0.2f, Host.Get<AudioSource>("Music").volume);
		Assert.Equal("boom", Host.Get<AudioSource>("Crash").played.Single().name);
		Assert.Equal("Respawning: 3", Host.Get<Text>("Respawning").text);
		// About 60 frames pass per count shown.
		Host.Do("run 60");
		Assert.Equal("Respawning: 2", Host.Get<Text>("Respawning").text);
		int frames = 0;
		// Counts frames until Game is active again; the cap of 200 makes a respawn that never
		// comes fail the range check instead of looping forever. Counts of 3, 2 and 1 at about 60
		// frames each make 180 frames from the crash; less the 62 already run, that leaves about
		// 118, so 116 to 120 allows a little slack.
		for (; frames < 200 && !Host.Get("Game").activeSelf; frames++)
			Host.Do("run 1");
		Assert.InRange(frames, 116, 120);
		Assert.False(Host.Get("Crash").activeSelf);
		Assert.InRange(Vector3.Distance(Host.Car.position, Host.Get("Respawn").transform.position), 0, 0.01f);
		// A respawn must leave the car still and undo everything turned on above: wings closed
		// with zero scale, turbines without fire, buttons white and both unaccel flags set.
		Assert.Equal((Vector3.zero, Vector3.zero), (Host.Body.velocity, Host.Body.angularVelocity));
		Assert.Equal((false, 0f, 0f), (Host.Get<wingsanim>("Wings").open, Host.Get<wingsanim>("Wings").size, Host.Get("Wings").transform.localScale.z));
		Assert.Equal((false, 0f), (Host.Get<turbines>("Turbines").fire, Host.Get<turbines>("Turbines").col));
		Assert.Equal((Color.white, Color.white), (ColorOf("Accelerate"), ColorOf("Fly")));
		Assert.True(unaccel.uncar && unaccel.unfly);
		Assert.Equal(0.35f, Host.Get<AudioSource>("Music").volume);
	}

	[Fact]
	public void GreenTogglesAButtonAndGreen1SetsIt () {
		Host.Build("send Play2 click; send Accelerate changecolor");
		Assert.Equal(Color.green, ColorOf("Accelerate"));
		Host.Do("send Accelerate changecolor");
		Assert.Equal(Color.white, ColorOf("Accelerate"));
		// Red is neither green nor white, showing that changecolor turns a colour other than green
		// into green.
		Host.Get<Image>("Accelerate").color = new Color(1, 0, 0, 1);
		Host.Do("send Accelerate changecolor; send Brake changecolor2");
		Assert.Equal((Color.green, Color.green), (ColorOf("Accelerate"), ColorOf("Brake")));
		// changecolor1 sets white where changecolor2 set green.
		Host.Do("send Brake changecolor1");
		Assert.Equal(Color.white, ColorOf("Brake"));
	}

	[Fact]
	public void AWallSwapsTheCarToItsBounceLookForAWhileWhateverHitsIt () {
		Host.Build("send Play2 click; run 1");
		Host.Car.position = Host.Get("Wall").transform.position;
		Host.Do("run 2");
		Assert.False(Host.Get("CarBody").activeSelf);
		Assert.True(Host.Get("CarBounce").activeSelf);
		Host.Do("run 30");
		// Calls boom directly, as another collider would, 32 frames after the hit; 35 frames later
		// the normal body is back all the same.
		Host.Get<checkbounce>("Car").boom();
		Host.Do("run 35");
		Assert.True(Host.Get("CarBody").activeSelf);
		Assert.False(Host.Get("CarBounce").activeSelf);
	}

	[Fact]
	public void WallsSwitchAndDebrisGoesUnderTheSecondSet () {
		Host.Build("send Play2 click; run 1");
		// Debris is under WallsDown after the first frame, and WallsDown stays hidden while
		// WallsUp is active.
		Assert.Equal(Host.Get("WallsDown").transform, Host.Get("Debris").transform.parent);
		Assert.False(Host.Get("WallsDown").activeSelf);
		// Turning WallsUp off is enough for WallsDown to show within one frame.
		Host.Do("set WallsUp off; run 1");
		Assert.True(Host.Get("WallsDown").activeSelf);
	}

	[Fact]
	public void TheCarHittingASpawnerLeavesOneCarForTenSeconds () {
		Host.Build("send Play2 click; run 1");
		Host.Car.position = Host.Get("Spawner").transform.position;
		Host.Do("run 2");
		// A destroyed object converts to false, so this checks the spawner is gone.
		Assert.False(Host.Get("Spawner"));
		GameObject spawned = Assert.Single(Engine.objects, g => g.name == "CarPrefab(Clone)");
		Assert.Equal(2, spawned.GetComponent<countways>().counts);
		// Hiding the clone's own renderer hides its first child's renderer by the next frame.
		spawned.GetComponent<MeshRenderer>().enabled = false;
		Host.Do("run 1");
		Assert.False(spawned.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
		// 600 frames at 60 a second are the ten seconds after which the clone is gone.
		Host.Do("run 600");
		Assert.False(spawned);
	}

	[Fact]
	public void ACarFromThePrefabIsDestroyedWhenDisabled () {
		Host.Build("run 1");
		// The prefab is cloned directly, without a spawner, so disabling alone is what destroys
		// it.
		var spawned = (GameObject)Object.Instantiate(Host.Get("CarPrefab"));
		Host.Do("run 1");
		spawned.SetActive(false);
		Host.Do("run 1");
		Assert.False(spawned);
	}

	[Fact]
	public void FarFromTheCentreTheWarningBlinksAndFurtherTheGameEnds () {
		Host.Build("send Play2 click; run 1");
		// Gravity is off so the car keeps the height it is placed at between moves.
		Host.Body.useGravity = false;
		Host.Car.position = new Vector3(0, 0.5f, -110);
		Host.Do("run 1");
		Assert.True(Host.Get("Warning").activeSelf);
		// The blink phase at this frame is not known, so the test takes it as found and expects it
		// flipped 32 frames later.
		bool shown = Host.Get("WarningText").activeSelf;
		Host.Do("run 32");
		Assert.NotEqual(shown, Host.Get("WarningText").activeSelf);
		// The warning sound plays once in those 33 frames.
		Assert.Single(Host.Get<AudioSource>("Warning").played);
		Host.Car.position = new Vector3(0, 0.5f, 0);
		Host.Do("run 1");
		Assert.False(Host.Get("Warning").activeSelf);
		// A z of -160, further out than the -110 that only warned, ends the game and shows
		// OutOfRange.
		Host.Car.position = new Vector3(0, 0.5f, -160);
		Host.Do("run 1");
		Assert.False(Host.Get("Game").activeSelf);
		Assert.True(Host.Get("OutOfRange").activeSelf);
	}

	[Fact]
	public void PortalsShowNearTheCarAndSendItToTheirExit () {
		Host.Build("send Play2 click; run 1");
		Assert.False(Host.Get("Portal1").activeSelf);
		// Portal1 shows once the car is near it, while Portal2, not near, stays hidden.
		Host.Car.position = new Vector3(-12, 0.5f, 10);
		Host.Do("run 1");
		Assert.True(Host.Get("Portal1").activeSelf);
		Assert.False(Host.Get("Portal2").activeSelf);
		Host.Car.position = Host.Get("Portal1").transform.position;
		// Entering the portal leaves the car on Exit1, facing along the exit's forward.
		Host.Do("run 2");
		Transform exit = Host.Get("Exit1").transform;
		Assert.InRange(Vector3.Distance(Host.Car.position, exit.position), 0, 0.01f);
		Assert.InRange(Vector3.Distance(Host.Car.forward, exit.forward), 0, 0.01f);
	}
}
