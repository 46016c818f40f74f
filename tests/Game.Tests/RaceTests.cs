using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The race scene, Nairobi: its start, driving, steering and the endless road (jobs 8 to 11).
public abstract class RaceTest : GameTest
{
	// The race once the countdown has started it (frame 152), with the gas pedal held for the given frames.
	protected static GameObject Drive(int frames)
	{
		Load("Nairobi", 152);
		Host.Touch(1160, 60);
		Host.Frames(frames);
		return Car();
	}

	protected static GameObject Car()
	{
		return GameObject.FindWithTag("PlayerCar");
	}

	protected static string Text(string tag)
	{
		return GameObject.FindWithTag(tag).GetComponent<GUIText>().text;
	}

	protected static Rect Inset(string tag)
	{
		return GameObject.FindWithTag(tag).GetComponent<GUITexture>().pixelInset;
	}

	protected static void Place(Component c, float x, float z)
	{
		c.transform.position = new Vector3(x, c.transform.position.y, z);
	}

	// Runs frames until an object with the tag is out, at most the count given.
	protected static GameObject Await(string tag, int frames)
	{
		for (int i = 0; i < frames && !GameObject.FindWithTag(tag); i++)
		{
			Host.Frame();
		}
		return GameObject.FindWithTag(tag);
	}
}

public class RaceTests : RaceTest
{
	static string[] Countdown()
	{
		return Host.Live<TextMesh>().Select(t => t.text).ToArray();
	}

	static float Steer(GameObject car, int wheel)
	{
		return car.GetComponent<WheelSetup>().wheels[wheel].collider.steerAngle;
	}

	[Fact]
	public void CountsDownThreeTwoOneThenStartsTheRaceWithTheSavedCar()
	{
		PlayerPrefs.SetInt("ActiveCar", 1);
		Load("Nairobi");
		GameObject car = Car();
		Assert.Equal("IntelMat(Clone)", car.name);
		Assert.Equal(new[] { "3", "3" }, Countdown());
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("handling"));
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("effects_volume"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("soundTrack_volume"));
		Assert.False(car.GetComponent<Acceleration>().enabled);
		Assert.False(GameObject.FindWithTag("Gas_Pedal").GetComponent<GUITexture>().enabled);
		Host.Frames(50);
		Assert.Equal(new[] { "2", "2" }, Countdown());
		Host.Frames(99);
		Assert.Equal(new[] { "1", "1" }, Countdown());
		Host.Frames(2);
		Assert.Empty(Countdown());
		Assert.True(car.GetComponent<Acceleration>().enabled);
		Assert.True(Host.Live<MainCameraControl>()[0].enabled);
		foreach (string pedal in new[] { "Gas_Pedal", "Reverse_Pedal", "NOS", "Pause_Btn" })
		{
			Assert.True(GameObject.FindWithTag(pedal).GetComponent<GUITexture>().enabled, pedal);
		}
		Rect gas = Inset("Gas_Pedal");
		Assert.Equal(new[] { 1095.4f, 11, 142, 120 }, new[] { gas.x, gas.y, gas.width, gas.height });
		Host.Touch(1160, 60);
		Host.Frames(50);
		// The camera trails 9.2 behind the car's corner point one unit ahead: 8.2 behind it.
		Vector3 camera = Camera.main.transform.position;
		Assert.True(car.transform.position.z > 15);
		Assert.Equal(car.transform.position.z - 8.2f, camera.z, 0.5f);
		Assert.Equal(2.5f, camera.y, 0.01f);
	}

	[Fact]
	public void GasHeldThroughTheCountdownPushesOnlyOnceTheRaceStarts()
	{
		Load("Nairobi");
		Host.Touch(1160, 60);
		Host.Frames(149);
		Assert.Equal(10f, Car().transform.position.z);
		Host.Frames(30);
		Assert.True(Car().transform.position.z > 11);
	}

	[Fact]
	public void CameraClosesTwoThirdsOfTheCarsSidewaysOffsetAndLooksAtTheDriversEye()
	{
		GameObject car = Drive(10);
		Place(car.transform, 3, car.transform.position.z);
		Host.Frames(2);
		Transform eye = GameObject.FindWithTag("DriverEyeLevel").transform;
		Assert.Equal(2f, Camera.main.transform.position.x, 0.01f);
		// The eye is 2 high, 4 ahead of the car and level with it sideways.
		Assert.Equal(3f, eye.position.x, 0.01f);
		Assert.Equal(2f, eye.position.y, 0.01f);
		Assert.Equal(car.transform.position.z + 4, eye.position.z, 0.5f);
		Vector3 look = Camera.main.transform.forward;
		Vector3 toEye = (eye.position - Camera.main.transform.position).normalized;
		Assert.Equal(1f, Vector3.Dot(look, toEye), 0.001f);
		// A scene that already has an eye level object: once the race starts the camera holds that one at 2.
		Load("Nairobi", 0);
		GameObject placed = new GameObject("Eye");
		placed.tag = "DriverEyeLevel";
		Host.Frames(155);
		Assert.Equal(2f, placed.transform.position.y);
	}

	[Fact]
	public void HoldingTheGasDrivesOnAndTheDistanceGrows()
	{
		GameObject car = Drive(50);
		AudioSource engine = GameObject.FindWithTag("Engine_Audio").GetComponent<AudioSource>();
		GUITexture gas = GameObject.FindWithTag("Gas_Pedal").GetComponent<GUITexture>();
		// The engine's pitch is the speed over 15, held within 1.1 to 1.5.
		Assert.Equal(car.rigidbody.velocity.z / 15, engine.pitch, 0.03f);
		Assert.InRange(engine.pitch, 1.11f, 1.49f);
		Assert.Equal("Gas_Pedal_Hover", gas.texture.name);
		Host.Frames(100);
		float z = car.transform.position.z;
		Assert.True(z > 60);
		Assert.Equal((z - 10) / 1000, float.Parse(Text("Distance").Replace(" KM", "")), 0.002f);
		Assert.Equal(1.5f, engine.pitch);
		// The first car refills NOS by 1 a second: 3 seconds since the start.
		Assert.Equal(3f, Inset("NOS_Fill").width, 0.1f);
		Host.Release();
		Host.Frame();
		Assert.Equal("Gas_Pedal", gas.texture.name);
		Assert.Equal(0f, car.GetComponent<Acceleration>().gasPower);
	}

	[Fact]
	public void ReverseWorksOnlyAfterTheGasIsLetGoAndForAtMostThreeSeconds()
	{
		GameObject car = Drive(20);
		Acceleration drive = car.GetComponent<Acceleration>();
		// A finger slid from the gas onto the reverse pedal doesn't reverse.
		Host.Touch(60, 60);
		Host.Frames(10);
		Assert.Equal(0f, drive.gasPower);
		Assert.Equal(96f, Inset("Reverse_Fill").width);
		Host.Release();
		Host.Frame();
		Host.Touch(60, 60);
		Host.Frames(100);
		Assert.Equal(-0.5f, drive.gasPower);
		Assert.True(car.rigidbody.velocity.z < 0);
		// The bar loses 31 pixels a second of reverse.
		Assert.Equal(96 - 2 * 31, Inset("Reverse_Fill").width, 1.5f);
		Host.Frames(60);
		Assert.Equal(0f, drive.gasPower);
		float spent = Inset("Reverse_Fill").width;
		Assert.InRange(spent, 0, 3);
		Host.Frames(20);
		Assert.Equal(spent, Inset("Reverse_Fill").width);
		Host.Release();
		Host.Frame();
		Host.Touch(1160, 60);
		Host.Frames(50);
		Assert.Equal(spent + 31, Inset("Reverse_Fill").width, 1.5f);
	}

	[Fact]
	public void NosBoostsWhileItsFillLastsAndRefillsWhenLetGo()
	{
		// The second car refills NOS by 18 a second.
		PlayerPrefs.SetInt("ActiveCar", 1);
		GameObject car = Drive(100);
		Acceleration drive = car.GetComponent<Acceleration>();
		AudioSource sound = car.GetComponent<AudioSource>();
		float fill = Inset("NOS_Fill").width;
		Assert.Equal(36f, fill, 1.5f);
		Host.Touch(230, 60);
		Host.Frames(50);
		Assert.Equal(90 * 1.8f, drive.acceleration, 0.01f);
		Assert.True(sound.isPlaying);
		Assert.Equal("NOS", sound.clip.name);
		Assert.Equal(fill - 18, Inset("NOS_Fill").width, 1.5f);
		Host.Frames(60);
		Assert.Equal(0f, Inset("NOS_Fill").width);
		Assert.Equal(90f, drive.acceleration);
		Assert.False(sound.isPlaying);
		Host.Release();
		Host.Frames(51);
		Assert.Equal(18f, Inset("NOS_Fill").width, 1.5f);
	}

	[Fact]
	public void TiltSteersTheFrontWheelsRollsTheBodyAndTurnsTheWheelGraphics()
	{
		GameObject car = Drive(20);
		Host.tilt = 0.3f;
		Host.Frames(2);
		// 0.3 of tilt x 25 x the default handling 1.5.
		Assert.Equal(11.25f, Steer(car, 0), 0.001f);
		Assert.Equal(11.25f, Steer(car, 1), 0.001f);
		Assert.Equal(0f, Steer(car, 2));
		Assert.Equal(0f, Steer(car, 3));
		Assert.Equal(11.25f * 0.16f, car.transform.Find("Body").localEulerAngles.z, 0.01f);
		Assert.Equal(11.25f, car.GetComponent<WheelSetup>().wheels[0].wheelGraphic.parent.localEulerAngles.y, 0.01f);
		// The steered wheels turn the car to the tilt's side, as far as their grip allows (4 x 2870 x 0.55
		// over the mass 15000: 0.42 units/s² sideways).
		Host.Frames(10);
		Host.tilt = 0f;
		Host.Frames(10);
		Assert.InRange(car.transform.position.x, 0.01f, 0.1f);
	}

	[Fact]
	public void SteeringScalesWithTheSavedHandlingAndStopsAt16()
	{
		PlayerPrefs.SetFloat("handling", 0.5f);
		Load("Nairobi");
		GameObject car = Car();
		Host.tilt = 0.4f;
		Host.Frame();
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("handling"));
		Assert.Equal(5f, Steer(car, 0), 0.001f);
		Host.tilt = -2f;
		Host.Frame();
		Assert.Equal(-16f, Steer(car, 0));
		Assert.Equal(360 - 2.56f, car.transform.Find("Body").localEulerAngles.z, 0.01f);
	}

	// Where each roadside structure snaps to on the left and on the right.
	static readonly Dictionary<string, (float left, float right)> Sides = new Dictionary<string, (float, float)>
	{
		{ "Apartment_1(Clone)", (-50, 50) }, { "Billboard_1(Clone)", (-10, 11) }, { "Bus_Stop_1(Clone)", (-7.7f, 8) },
		{ "Construction_1(Clone)", (-90, 90) }, { "Hotel_1(Clone)", (-50, 50) }, { "Kiosk_1(Clone)", (-12, 12) },
		{ "officeBlock_1(Clone)", (-53, 53) }
	};

	[Fact]
	public void RoadPiecesBehindJumpAheadAndStructuresAppearAheadOnTheirSide()
	{
		Load("Nairobi", 0);
		Transform car = null;
		var placed = new Dictionary<Transform, (float lead, bool left)>();
		for (int frame = 1; frame <= 502; frame++)
		{
			if (frame == 152)
			{
				Host.Touch(1160, 60);
			}
			Host.Frame();
			car = Car().transform;
			foreach (StructureVisibility s in Host.Live<StructureVisibility>().Where(s => !placed.ContainsKey(s.transform)))
			{
				placed[s.transform] = (s.transform.position.z - car.position.z, s.transform.position.x < 0);
			}
		}
		Assert.True(placed.Count >= 4);
		foreach (var (s, (lead, left)) in placed)
		{
			// Placed on a road piece 300 to 400 ahead, at its spawn point one unit on.
			Assert.InRange(lead, 300, 401);
			Assert.Equal(left ? Sides[s.name].left : Sides[s.name].right, s.position.x);
			// Turned to face the road: yaw 180 on the left and 0 on the right, the bus stop the other way.
			Assert.Equal(left != s.CompareTag("Stage") ? -1f : 1f, s.forward.z, 3);
		}
		Assert.Contains(placed.Keys, s => s.CompareTag("Stage") && s.position.y == 0.9f);
		// Five 180-long pieces from z 0: the first went on behind the last once 200 behind the car.
		Assert.Equal(new[] { 180f, 360, 540, 720, 900 }, Host.Live<TrafficToggle>().Select(t => t.transform.position.z).OrderBy(z => z));
	}

	[Fact]
	public void RoadPiecesTilesAndRoadsideStripsFarEnoughBehindJumpAhead()
	{
		Load("Nairobi");
		Place(Car().transform, 0, 301);
		Host.Frames(2);
		// Road pieces over 200 behind go five lengths on; roadside strips 640 on.
		Assert.Equal(new[] { 180f, 360, 540, 720, 900 }, Host.Live<TrafficToggle>().Select(t => t.transform.position.z).OrderBy(z => z));
		Assert.Equal(new[] { 160f, 320, 480, 640 }, Host.Live<RoadPos_Monitor>().Select(t => t.transform.position.z).OrderBy(z => z));
		// The ten 80-long tiles: one 300 behind goes ten lengths on.
		Transform tiles = Host.Live<RoadScript>()[0].transform;
		Assert.Equal(800f, tiles.Find("Road Piece 0").position.z);
		Assert.Equal(80f, tiles.Find("Road Piece 1").position.z);
	}

	[Fact]
	public void StructuresTakeOneSpotASideAndGoBackToThePoolWhen100Behind()
	{
		Load("Nairobi", 60);
		List<StructureVisibility> first = Host.Live<StructureVisibility>().ToList();
		Assert.Equal(2, first.Count);
		Assert.All(first, s => Assert.Equal(361f, s.transform.position.z));
		Assert.Single(first, s => s.transform.position.x < 0);
		Place(Car().transform, 0, 470);
		Host.Frames(2);
		Assert.Empty(Host.Live<StructureVisibility>());
		// Back within 300 to 400 of the piece, whose spots were freed: two structures again.
		Place(Car().transform, 0, 10);
		Host.Frames(30);
		Assert.Equal(2, Host.Live<StructureVisibility>().Count(s => s.transform.position.z == 361));
	}
}
