using System.Linq;
using UnityEngine;
using Xunit;

// Helpers for the race jobs 15-20: the race after its countdown, the gas pedal, sounds and skid marks.
public abstract class DrivingTest : RaceTest
{
	// The race once its 3, 2, 1 is over and the pedals work.
	protected static void StartRace()
	{
		Load("Nairobi", 155);
	}

	protected static void Gas(int frames)
	{
		Host.Touch(1160, 60);
		Host.Frames(frames);
	}

	protected static T Named<T>(string name) where T : Component
	{
		return Host.Live<T>().First(c => c.name == name);
	}

	protected static bool Playing(string clip)
	{
		return Host.Live<AudioSource>().Any(a => a.isPlaying && a.clip != null && a.clip.name == clip);
	}

	// Mesh quads named skidObject whose corners all lie within 3 units of the point on the ground.
	protected static int SkidsUnder(Vector3 p)
	{
		return Host.Live<MeshFilter>().Count(m => m.name == "skidObject" && m.mesh.vertices.All(v => Mathf.Abs(v.x - p.x) < 3f && Mathf.Abs(v.z - p.z) < 3f && v.y < 0f));
	}
}

public class RivalAndPoliceTests : DrivingTest
{
	[Fact]
	public void RivalComes200AheadPast250ThenSlowsAheadAndHonks()
	{
		StartRace();
		Gas(250);
		Assert.Null(GameObject.FindWithTag("RivalCar"));
		GameObject rival = Await("RivalCar", 300);
		float car = Car().transform.position.z;
		// The car starts at z 10 and is measured from a unit ahead.
		Assert.InRange(car, 261f, 262f);
		Assert.InRange(rival.transform.position.z - car, 199f, 200f);
		Assert.Equal(Mathf.Round(rival.transform.position.x), rival.transform.position.x);
		RivalMat mat = rival.GetComponent<RivalMat>();
		Acceleration player = Car().GetComponent<Acceleration>();
		bool honked = false;
		for (int i = 0; i < 150; i++)
		{
			Host.Frame();
			GameObject horn = GameObject.FindWithTag("Horn");
			honked |= horn && horn.transform.parent == rival.transform && horn.GetComponent<AudioSource>().isPlaying;
		}
		Assert.True(honked);
		Assert.Equal(player.gearRatio, mat.gearRatio);
		// Ahead and with no stage in sight it pushes with a quarter of the player's acceleration + 2.
		Assert.Equal((player.acceleration + 2) / 4, mat.acceleration);
		Assert.InRange(rival.transform.position.z - Car().transform.position.z, 100f, 150f);
	}

	[Fact]
	public void RivalPacesAndSteersByThePlayerAndTheStage()
	{
		StartRace();
		Car().transform.position = new Vector3(0f, 0f, 300f);
		GameObject rival = Await("RivalCar", 2);
		RivalMat mat = rival.GetComponent<RivalMat>();
		AutoSteering steer = rival.GetComponent<AutoSteering>();
		Host.Frames(2);
		Assert.Equal(23f, mat.acceleration);
		Assert.Equal(-rival.transform.position.x * 0.012f, steer.steeringAngle, 4);
		// A stage 50 ahead on the right draws it there, as fast as 1.18 times.
		Transform stage = GameObject.FindWithTag("Stage").transform;
		stage.position = new Vector3(8f, 0.9f, rival.transform.position.z + 50f);
		Host.Frames(2);
		Assert.True(steer.stageVisible);
		Assert.Equal(8f - rival.transform.position.x, steer.steeringAngle, 4);
		Assert.Equal(92f * 1.18f, mat.acceleration, 3);
		Assert.Equal(14f, mat.wheels[0].collider.steerAngle);
		// Over 100 ahead the stage is out of sight; behind the player it speeds up by 1.14.
		stage.position = new Vector3(8f, 0.9f, rival.transform.position.z + 101f);
		rival.transform.position = new Vector3(rival.transform.position.x, 0.5f, Car().transform.position.z - 20f);
		Host.Frames(2);
		Assert.False(steer.stageVisible);
		Assert.Equal(92f * 1.14f, mat.acceleration, 3);
	}

	[Fact]
	public void RivalGoesWhen80BehindOrFallenAndComesBackAhead()
	{
		StartRace();
		Car().transform.position = new Vector3(0f, 0f, 300f);
		GameObject rival = Await("RivalCar", 2);
		// Both sides are measured a unit ahead of the cars' origins.
		rival.transform.position = new Vector3(0f, 0.5f, Car().transform.position.z - 78f);
		Host.Frame();
		Assert.True(rival.activeSelf);
		rival.transform.position = new Vector3(0f, 0.5f, Car().transform.position.z - 80f);
		Host.Frame();
		Assert.False(rival.activeSelf);
		Host.Frame();
		Assert.True(rival.activeSelf);
		Assert.InRange(rival.transform.position.z - Car().transform.position.z, 199f, 201f);
		// Beside the road its wheels find no ground, so it falls until it is turned off under the track.
		rival.transform.position = new Vector3(30f, rival.transform.position.y, rival.transform.position.z);
		for (int i = 0; i < 100 && rival.activeSelf; i++)
			Host.Frame();
		Assert.False(rival.activeSelf);
	}

	[Fact]
	public void PoliceDrivesShiftsAndBrakesAtTheSpeedControl()
	{
		StartRace();
		CopCar_Setup cop = Host.Live<CopCar_Setup>().Single();
		float gear = 0f;
		Host.Touch(1160, 60);
		for (int i = 0; i < 400 && !cop.braking; i++)
		{
			Host.Frame();
			gear = Mathf.Max(gear, cop.currentGear);
		}
		Assert.Equal(1f, gear);
		// Its rays reach 15 ahead of (9, 1.5, z + 1); the speed control's near side is z 299.
		Assert.InRange(cop.transform.position.z, 283f, 299f);
		float speed = cop.rigidbody.velocity.magnitude;
		Assert.True(cop.rigidbody.drag > 0f);
		Host.Frames(40);
		Assert.True(cop.transform.position.z > 301f);
		Assert.False(cop.braking);
		Assert.Equal(0f, cop.rigidbody.drag);
		Assert.True(cop.rigidbody.velocity.magnitude < speed / 2);
		// Slowed, it shifts back down.
		Assert.Equal(0f, cop.currentGear);
	}

	[Fact]
	public void PoliceBrakesOnlyForItsLayerWithinItsRays()
	{
		Load("Nairobi");
		CopCar_Setup cop = Host.Live<CopCar_Setup>().Single();
		GameObject control = Named<Transform>("SpeedControl").gameObject;
		// Its centre of mass is the marker's place in the car, not the marker's place in the world.
		Assert.Equal(Vector3.zero, cop.rigidbody.centerOfMass);
		cop.transform.position = new Vector3(8f, 0f, 282f);
		Host.Frame();
		Assert.False(cop.braking);
		cop.transform.position = new Vector3(8f, 0f, 284f);
		Host.Frame();
		Assert.True(cop.braking);
		control.layer = 8;
		cop.transform.position = new Vector3(8f, 0f, 284f);
		Host.Frame();
		Assert.False(cop.braking);
		Assert.Equal(0f, cop.rigidbody.drag);
	}
}
