/*
 * Checks the car's movement: driving and turning on the ground, lifting in the air, flying with
 * open wings, turbine fade and propeller spin, and objects that follow or copy the car and camera.
 * Axes yy and xx drive and steer on the ground and Vertical pitches in flight; rigidbodystats and
 * grounded are read to see what the scripts observed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests {
	[Fact]
	public void TheCarStartsOnAStartPointDrivesAndTurnsOnTheGround () {
		Host.Build("send Play2 click; run 1");
		// The car starts on one of two start points, and exactly one of the three Traffic objects
		// is shown.
		Assert.Contains(Host.Car.position, new[] { "Start1", "Start2" }.Select(p => Host.Get(p).transform.position));
		Assert.Single(new[] { 1, 2, 3 }, i => Host.Get("Traffic" + i).activeSelf);
		Host.Do("axis yy 1; run 30");
		// Thirty frames of full yy give a forward speed between 4.5 and 5.1.
		Assert.InRange(Host.Body.velocity.z, 4.5f, 5.1f);
		Assert.Equal("_Car", Host.Get("Car").name);
		Assert.Equal((0.02f, 0.05f), (Host.Body.drag, Host.Body.angularDrag));
		Assert.True(Host.Get<grounded>("Car").gr);
		// rigidbodystats holds the same velocity as the body.
		Assert.Equal(Host.Body.velocity, Host.Get<rigidbodystats>("Car").velocity);
		Host.Do("axis yy 0; axis xx 1; run 30");
		// Full xx gives an angular speed of 1 about y; 30 frames at 1/60 s turn the car 0.5
		// radians, and sin 0.5 ≈ 0.48 gives the forward x checked next.
		Assert.Equal(1, Host.Get<rigidbodystats>("Car").angular.y, 2);
		Assert.InRange(Host.Car.forward.x, 0.4f, 0.6f);
	}

	[Fact]
	public void GroundedIsFalseInTheAirAndMoveupLiftsAgainstGravity () {
		Host.Build("send Play2 click; run 1");
		Host.Car.position = new Vector3(0, 5, 0);
		Host.Do("run 1");
		Assert.False(Host.Get<grounded>("Car").gr);
		// moveup with speedup 2 from zero velocity must beat gravity: after 60 frames the car is
		// 0.5 to 1.5 above where it was placed.
		Host.Get<rigidbodystats>("Car").moveup = true;
		Host.Get<rigidbodystats>("Car").speedup = 2;
		Host.Body.velocity = Vector3.zero;
		Host.Do("run 60");
		Assert.InRange(Host.Car.position.y, 5.5f, 6.5f);
	}

	[Fact]
	public void OpenWingsMakeTheCarFlyAndClosedWingsBringItBack () {
		Host.Build("send Play2 click; run 1; send Wings starto; run 15");
		// Fifteen frames after starto the wings are half open, scale z near 0.5, and
		// wingsanim.opened is still false.
		Assert.Equal(0.5f, Host.Get("Wings").transform.localScale.z, 1);
		Assert.False(wingsanim.opened);
		float ground = Host.Car.position.y;
		// The name, fly flag and lift checked next come from the open wings alone; Vertical only
		// acts in the two frames run after them.
		Host.Do("run 45; axis Vertical 0.5");
		Assert.Equal("_FlyCar", Host.Get("Car").name);
		Assert.True(Joystick.fly);
		Assert.InRange(Host.Car.position.y - ground, 0.2f, 1);
		Host.Do("run 2");
		// A Vertical of 0.5 gives an angular speed of 0.5 about x.
		Assert.Equal(0.5f, Host.Body.angularVelocity.x, 2);
		// Closing the wings turns the car back to _Car and clears Joystick.fly within two frames.
		Host.Do("send Wings starto; run 2");
		Assert.Equal("_Car", Host.Get("Car").name);
		Assert.False(Joystick.fly);
	}

	[Fact]
	public void TurbinesFadeInAndOutAndThePropellerSpinsAboutTheCar () {
		Host.Build("send Play2 click; run 1; send Turbines starto; run 15");
		// The turbine volume rises over about 30 frames: 15 frames reach 0.5 and 35 reach the
		// clamped 1.
		Assert.Equal(0.5f, Host.Get<AudioSource>("Turbines").volume, 1);
		Host.Do("run 20");
		Assert.Equal(1, Host.Get<AudioSource>("Turbines").volume);
		Assert.Equal(Host.Get<turbines>("Turbines").col, Host.Get<ParticleSystem>("FlameL").startColor.a);
		// A second starto fades it back to 0 within 35 frames.
		Host.Do("send Turbines starto; run 35");
		Assert.Equal(0, Host.Get<AudioSource>("Turbines").volume);
		Transform propeller = Host.Get("Propeller").transform;
		// The propeller stays upright with the car while its forward turns away from the car's.
		Assert.InRange(Vector3.Distance(propeller.up, Host.Car.up), 0, 0.01f);
		Assert.InRange(Vector3.Distance(propeller.forward, Host.Car.forward), 0.1f, 2);
	}

	[Fact]
	public void FollowersTrackTheCarAndTheCameraAndCopyThemWhenEnabled () {
		Host.Build("send Play2 click; axis yy 1; axis xx 0.5; send Wings starto; run 20");
		// Compass copies the car's forward and Sky the camera's.
		Assert.Equal(Host.Car.forward, Host.Get("Compass").transform.forward);
		Assert.Equal(Host.Get("Camera").transform.forward, Host.Get("Sky").transform.forward);
		// Enabling Crash copies the car's position, velocity and wing scale onto Wreck and
		// WreckWings at once, with no frame run.
		Host.Do("set Crash on");
		Assert.Equal(Host.Car.position, Host.Get("Wreck").transform.position);
		Assert.Equal(Host.Body.velocity, Host.Get<Rigidbody>("Wreck").velocity);
		Assert.Equal(Host.Get("Wings").transform.localScale, Host.Get("WreckWings").transform.localScale);
		CarRerotation look = Host.Get<CarRerotation>("LookPoint");
		// With look set, one frame puts LookPoint at its distance straight ahead of the car.
		look.look = true;
		Host.Do("set Crash off; run 1");
		Assert.Equal(Vector3.Distance(Host.Car.position, look.transform.position), look.distance, 3);
		Assert.InRange(Vector3.Distance(Host.Car.forward, (look.transform.position - Host.Car.position).normalized), 0, 0.01f);
	}
}
