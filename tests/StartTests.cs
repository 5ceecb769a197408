/*
 * Checks the start of play, with the car driving under a following camera, and that unknown
 * commands and objects are reported while the remaining commands still run.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void Play2ShowsTheGameAndTheCarDrivesWithTheCameraFollowing () {
		Host.Build("send Play2 click; run 1");
		Vector3 start = Host.Car.position;
		Host.Do("axis yy 1; run 120");
		Transform cam = Host.Get("Camera").transform;
		Assert.True(Host.Get("Game").activeSelf);
		Assert.False(Host.Get("Menu").activeSelf);
		Assert.InRange(Host.Car.position.z - start.z, 15, 25);
		Assert.Equal(start.x, Host.Car.position.x, 3);
		// The camera stays within 1 of the point 5 behind and 2.5 above the car, and looks at it
		// within 0.1.
		Assert.InRange(Vector3.Distance(cam.position, Host.Car.position - Host.Car.forward * 5 + Host.Car.up * 2.5f), 0, 1);
		Assert.InRange(Vector3.Distance(cam.forward, (Host.Car.position - cam.position).normalized), 0, 0.1f);
	}

	[Fact]
	public void UnknownCommandsAndObjectsAreReportedAndTheLoopGoesOn () {
		var output = new StringWriter();
		TextWriter was = Console.Out;
		// Console output is captured to read the reports and restored before the asserts.
		Console.SetOut(output);
		Host.Build("jump; show Nobody; send Play2 click");
		Console.SetOut(was);
		Assert.Contains("unknown command: jump", output.ToString());
		Assert.Contains("unknown object: Nobody", output.ToString());
		Assert.True(Host.Get("Game").activeSelf);
	}
}
