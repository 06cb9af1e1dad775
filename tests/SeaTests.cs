/*
 * Checks sailing, camera control, scenery culling and the sail texture. Tests click on world
 * points through Play and read object states, Globals and transforms. Axis feeds one input axis
 * for exactly one frame and then clears it, so each reading reflects a single input.
 */
using GlobalsU;
using UnityEngine;
using Xunit;

public class SeaTests {
	[Fact]
	public void AClickOnTheSeaSailsTheShipThereAndLandIsNoDestination() {
		Play.NewGame();
		var ship = Play.Find("Ship").transform;
		Play.ClickAt(0, Play.Water, 15);
		Assert.Equal(15, Play.Find("MouseClick").transform.position.z, 2);
		Assert.True(Play.Find("Flecha1").activeSelf);
		Assert.True(Play.Find("MoveParticles").activeSelf);
		Play.Frames(98);
		// (Spd × 0.1 + 2) units a second: 2.1 × 0.02 × 100 frames.
		Assert.Equal(4.2, ship.position.z, 1);
		Assert.False(Play.Find("Flecha1").activeSelf);
		Play.Frames(400);
		Assert.InRange(ship.position.z, 14.5f, 15.5f);
		Assert.False(Play.Find("MoveParticles").activeSelf);
		Assert.True(Play.Find("Pinnace").activeSelf);

		Play.ClickAt(20, -21, 25);
		// This point is land: Pointer becomes 2, controls are turned off and the ship stays where
		// it is.
		Assert.Equal(2, Globals.Pointer);
		Assert.False(Globals.ActControls);
		Play.Frames(50);
		Assert.InRange(ship.position.z, 14.5f, 15.5f);

		Globals.AtackOn = Globals.pick = Globals.port = true;
		Play.ClickAt(0, Play.Water, 5);
		// A click on the sea clears any pending attack, pickup or port target.
		Assert.False(Globals.AtackOn || Globals.pick || Globals.port);
		Assert.True(Globals.ActControls);
	}

	[Fact]
	public void TheMouseOrbitsAndZoomsAroundTheShipAndATouchDragTurnsTheLook() {
		Play.NewGame();
		var camera = Play.Find("Camera").transform;
		var ship = Play.Find("Ship").transform;
		Assert.Equal(40, Vector3.Distance(camera.position, ship.position), 2);
		Axis("Mouse X", 1);
		// One unit of Mouse X turns the orbit 8 degrees. One scroll unit zooms from 40 to 35, a
		// scroll of -100 stops at 60, and the pitch is held between 5 and 80 degrees.
		Assert.Equal(8, camera.eulerAngles.y, 1);
		Axis("Mouse ScrollWheel", 1);
		Assert.Equal(35, Vector3.Distance(camera.position, ship.position), 2);
		Axis("Mouse ScrollWheel", -100);
		Assert.Equal(60, Vector3.Distance(camera.position, ship.position), 2);
		Axis("Mouse Y", -100);
		Assert.Equal(80, camera.eulerAngles.x, 1);
		Axis("Mouse Y", 100);
		Assert.Equal(5, camera.eulerAngles.x, 1);

		Host.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(5, 0) } };
		Play.Frames(1);
		Host.touches = new Touch[0];
		// A touch drag of 5 pixels turns the LookCamera by 10 degrees.
		Assert.Equal(10, Play.Find("LookCamera").transform.localEulerAngles.y, 1);
	}

	static void Axis(string name, float value) {
		Host.axes[name] = value;
		Play.Frames(1);
		Host.axes.Clear();
	}

	[Fact]
	public void SceneryBeyondTheCullDistanceIsHiddenUntilTheShipComesNear() {
		Play.NewGame();
		Assert.True(Play.Find("Buoy").activeSelf);
		// The Reef starts beyond the cull distance and appears once the ship has sailed to z 15.
		Assert.False(Play.Find("Reef").activeSelf);
		Play.ClickAt(0, Play.Water, 15);
		Play.Frames(400);
		Assert.True(Play.Find("Reef").activeSelf);
	}

	[Fact]
	public void TheSailShowsTheChosenNationsFlag() {
		Play.NewGame("Duch");
		Assert.Equal("DuchFlag", Play.Find("Sail").renderer.material.mainTexture.name);
	}
}
