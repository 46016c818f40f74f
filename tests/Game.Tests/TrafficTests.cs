/*
 * Drives race scenes frame by frame through the host and checks traffic and pickups by where
 * pooled objects appear, how far they are from the player and when they are switched off. Helpers
 * read the first TrafficSpawn_Front's pool, record each pooled object's lead when it first turns
 * active, and park a pool car in a chosen lane. Tests move the player, traffic and the rival with
 * Place, then step frames and read active flags, velocities, HUD texts and Scoreboard points.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The race's traffic, pickups and close overtakes (jobs 12 to 14).
public class TrafficTests : RaceTest
{
	static Transform[] Pool()
	{
		// Cars, cash barriers and concrete barriers are all found in the pool of the first live
		// spawner.
		return Host.Live<TrafficSpawn_Front>()[0].trafficPool;
	}

	// Runs frames, noting each pooled object's lead over the player when it shows up.
	static Dictionary<Transform, float> Placed(int frames)
	{
		var placed = new Dictionary<Transform, float>();
		for (int i = 0; i < frames; i++)
		{
			Host.Frame();
			// An object is recorded only on the first frame it is seen active, so its lead is
			// measured where it was placed, not where it drove to later.
			foreach (Transform t in Pool().Where(t => t.gameObject.activeSelf && !placed.ContainsKey(t)))
			{
				placed[t] = t.position.z - Car().transform.position.z;
			}
		}
		return placed;
	}

	// The player parked at 20 while the pool puts a car in the lane and brings it up to speed.
	static Transform CarInLane(float x)
	{
		Load("Nairobi");
		Place(Car().transform, 0, 20);
		Host.Frames(60);
		// Exact float comparison is used because the lanes are asserted elsewhere to be exactly
		// -4, 0 and 4.
		return Pool().First(t => t.gameObject.activeSelf && t.position.x == x);
	}

	static float Points()
	{
		return Car().GetComponent<Scoreboard>().points;
	}

	[Fact]
	public void TrafficAppearsInTheLanesAheadAndDrivesOn()
	{
		Drive(0);
		Dictionary<Transform, float> placed = Placed(60);
		// The sorted tags show one car and one cash barrier placed in the first 60 frames.
		Assert.Equal(new[] { "CashBarrier", "Traffic" }, placed.Keys.Select(t => t.tag).OrderBy(t => t));
		foreach (var (t, lead) in placed)
		{
			Assert.InRange(lead, 250, 351);
			Assert.Contains(t.position.x, new[] { -4f, 0, 4 });
		}
		Transform car = placed.Keys.First(t => t.CompareTag("Traffic"));
		Transform barrier = placed.Keys.First(t => t.CompareTag("CashBarrier"));
		float z = car.position.z;
		Host.Frames(50);
		// The car moves 15 to 21 in 50 frames, while the barrier stays where it was put.
		Assert.InRange(car.position.z - z, 15, 21);
		Assert.Equal(new Vector3(-4, -0.95f, 361), barrier.position);
	}

	[Fact]
	public void ARoadPieceTakesAtMostTwoAndCarsGoBackToThePool400Ahead()
	{
		Load("Nairobi");
		// Parked at 20, only the piece at 360 is 250 to 350 ahead.
		Place(Car().transform, 0, 20);
		Dictionary<Transform, float> placed = Placed(300);
		// Two objects end up in two different lanes.
		Assert.Equal(2, placed.Count);
		Assert.Equal(2, placed.Keys.Select(t => t.position.x).Distinct().Count());
		Assert.All(placed.Keys, t => Assert.False(t.gameObject.activeSelf));
		// From 20, each returned object ends at about 420, which is 400 ahead of the parked
		// player.
		Assert.All(placed.Keys, t => Assert.InRange(t.position.z, 420, 421));
	}

	[Fact]
	public void BarriersGoBackToThePool15BehindAndCars25Behind()
	{
		// This seed puts a car and a concrete barrier on the piece at 360.
		Random.seed = 3;
		Load("Nairobi");
		Transform player = Car().transform;
		Place(player, 0, 20);
		Host.Frames(30);
		Transform barrier = Pool().Single(t => t.gameObject.activeSelf && t.CompareTag("Concrete_Barrier"));
		Transform car = Pool().Single(t => t.gameObject.activeSelf && t.CompareTag("Traffic"));
		// 14 past the barrier keeps it and 16 past removes it, so the line is 15 behind. For cars,
		// the pair 24 and 26 brackets 25.
		Place(player, 0, barrier.position.z + 14);
		Host.Frame();
		Assert.True(barrier.gameObject.activeSelf);
		Place(player, 0, barrier.position.z + 16);
		Host.Frame();
		Assert.False(barrier.gameObject.activeSelf);
		Place(player, 0, car.position.z + 24);
		Host.Frame();
		Assert.True(car.gameObject.activeSelf);
		Place(player, 0, car.position.z + 26);
		Host.Frame();
		Assert.False(car.gameObject.activeSelf);
	}

	[Fact]
	public void TrafficBrakesForWhatItsRaysSeeAhead()
	{
		Transform car = CarInLane(0);
		Transform player = Car().transform;
		Assert.True(car.rigidbody.velocity.z > 15);
		// The player's car parked 15 ahead in the same lane.
		Place(player, 0, car.position.z + 15);
		// The minimum over 40 frames is checked, not the last speed.
		float slowest = float.MaxValue;
		for (int i = 0; i < 40; i++)
		{
			Host.Frame();
			slowest = Mathf.Min(slowest, car.rigidbody.velocity.z);
		}
		Assert.True(slowest < 5, "slowest " + slowest);
		// Parked alongside on the left, the player's box has its face on the rays' start: not seen.
		Place(player, -1, car.position.z + 1.5f);
		Host.Frames(2);
		// Low drag and forward motion show that the car did not brake.
		Assert.True(car.rigidbody.drag < 5 && car.rigidbody.velocity.z > 0, "drag " + car.rigidbody.drag);
	}

	[Fact]
	public void TrafficStopsDrivingAfterAHardHitFromAheadButNotFromBehind()
	{
		Transform car = CarInLane(4);
		Transform player = Car().transform;
		Traffic_CrashCheck check = car.GetComponent<Traffic_CrashCheck>();
		// A hit from 3 behind in the same lane does not set crashed.
		Place(player, 4, car.position.z - 3);
		Host.Frames(2);
		Assert.False(check.crashed);
		// The player is moved 20 behind in the middle lane so the car can get back over 15 before
		// the hit from ahead.
		Place(player, 0, car.position.z - 20);
		Host.Frames(20);
		float speed = car.rigidbody.velocity.z;
		Assert.True(speed > 15);
		Place(player, 4, car.position.z + 3);
		Host.Frames(2);
		Assert.True(check.crashed);
		Place(player, 0, car.position.z - 20);
		Host.Frames(50);
		// Once crashed, the car loses more than half its speed in 50 frames with nothing in its
		// way.
		Assert.True(car.rigidbody.velocity.z < speed / 2);
		// A later hit from behind leaves the wreck crashed.
		Place(player, 4, car.position.z - 3);
		Host.Frames(2);
		Assert.True(check.crashed);
	}

	[Fact]
	public void CoinsGiveCashAndACashBarriersBagGivesABagPoint()
	{
		GameObject player = Drive(350);
		Assert.Equal("0  BAG$", Text("Points"));
		Assert.Equal("CA$H  0", Text("Cash"));
		// The one row of five coins in the left lane.
		Transform row = Host.Live<PowerUpsDestroy>().Single(p => p.transform.position.x == -4).transform;
		Place(player.transform, -4, row.position.z - 12);
		// 45 frames starting 12 short of the row carry the player through all five coins, one cash
		// each, so CA$H 5.
		Host.Frames(45);
		Assert.All(row.Cast<Transform>(), c => Assert.False(c.gameObject.activeSelf));
		Assert.Equal("CA$H  5", Text("Cash"));
		Assert.Equal("0  BAG$", Text("Points"));
		Transform bag = GameObject.FindWithTag("CashBarrier").transform.Find("moneyBag");
		Place(player.transform, bag.position.x, bag.position.z - 12);
		Host.Frames(20);
		Assert.False(bag.gameObject.activeSelf);
		Assert.Equal("1  BAG$", Text("Points"));
		Assert.Equal("CA$H  5", Text("Cash"));
	}

	[Fact]
	public void TrafficTakesCoinsForNobodyAndTheRivalForRivalCash()
	{
		Drive(420);
		GameObject rival = GameObject.FindWithTag("RivalCar");
		Transform car = Pool().First(t => t.gameObject.activeSelf && t.CompareTag("Traffic"));
		// Two rows of coins share the right lane; one is in the left lane. The player drops back out of the way.
		List<Transform> right = Host.Live<PowerUpsDestroy>().Where(p => p.transform.position.x == 4).Select(p => p.transform).ToList();
		Transform left = Host.Live<PowerUpsDestroy>().Single(p => p.transform.position.x == -4).transform;
		BadgePoints badges = Host.Live<BadgePoints>()[0];
		int badgePoints = badges.badgePoints;
		Place(Car().transform, 0, 100);
		// The traffic car starts 3 short of the first right-lane row, and the rival sits on the
		// left row.
		Place(car, 4, right[0].position.z - 3);
		Place(rival.transform, -4, left.position.z);
		Host.Frames(60);
		Assert.All(right.SelectMany(r => r.Cast<Transform>()), c => Assert.False(c.gameObject.activeSelf));
		int taken = left.Cast<Transform>().Count(c => !c.gameObject.activeSelf);
		Assert.True(taken > 0);
		// The player's cash stays 0, the rival's text counts exactly the left coins taken, and
		// badge points are untouched.
		Assert.Equal("CA$H  0", Text("Cash"));
		Assert.Equal("RIVAL $  " + taken, Text("Cash_rival"));
		Assert.Equal(badgePoints, badges.badgePoints);
	}

	[Fact]
	public void AtMostFivePowerUpsAndOneLeft15BehindMakesWayForAnother()
	{
		GameObject player = Drive(350);
		PowerUps_Spawn spawner = Host.Live<PowerUps_Spawn>()[0];
		Host.Frames(50);
		// In 50 frames the spawner reaches its limit of five rows, all placed at 281.
		Assert.Equal(5, spawner.spawnCount);
		List<PowerUpsDestroy> rows = Host.Live<PowerUpsDestroy>().ToList();
		Assert.Equal(5, rows.Count);
		Assert.All(rows, p => Assert.Equal(281f, p.transform.position.z));
		// Between the lanes, so no coin is taken.
		Place(player.transform, 2, 281 + 14);
		Host.Frame();
		Assert.Equal(5, Host.Live<PowerUpsDestroy>().Count);
		// As with barriers, 14 past keeps the rows, while 16 past removes them all and resets the
		// count to 0.
		Place(player.transform, 2, 281 + 16);
		Host.Frame();
		Assert.Empty(Host.Live<PowerUpsDestroy>());
		Assert.Equal(0, spawner.spawnCount);
		Host.Frames(20);
		Assert.NotEmpty(Host.Live<PowerUpsDestroy>());
		// New rows appear more than 150 ahead, and the count again matches the live rows.
		Assert.All(Host.Live<PowerUpsDestroy>(), p => Assert.True(p.transform.position.z > player.transform.position.z + 150));
		Assert.Equal(Host.Live<PowerUpsDestroy>().Count, spawner.spawnCount);
	}

	[Fact]
	public void ExperienceBlockGoesWhenThePlayerHitsItButNotOtherTraffic()
	{
		GameObject player = Drive(60);
		GameObject block = Host.Live<Experience_Block>()[0].gameObject;
		Transform car = Pool().First(t => t.gameObject.activeSelf && t.CompareTag("Traffic"));
		// The traffic car placed at 100 in the middle lane leaves the block standing; only the
		// player driving past 100 removes it.
		Place(car, 0, 100);
		Host.Frames(2);
		Assert.True(block.activeSelf);
		Host.Frames(200);
		Assert.True(player.transform.position.z > 100);
		Assert.False(block.activeSelf);
	}

	[Fact]
	public void PassingTheBonusVehicleCloseEarnsPointsWithAFloatingTextAndSound()
	{
		GameObject player = Drive(0);
		// With a sure roll.
		GameObjectSpawn spawn = Host.Live<GameObjectSpawn>().Single();
		spawn.maxRandom = spawn.frequency = 1;
		GameObject bonus = Await("Bonus", 900);
		Vector3 spawned = bonus.transform.position;
		// The vehicle is placed 250 ahead of the player at height 0.5, somewhere between -7 and 6
		// across.
		Assert.Equal(player.transform.position.z + 250, spawned.z, 0.01f);
		Assert.Equal(0.5f, spawned.y);
		Assert.InRange(spawned.x, -7, 6);
		Assert.Equal("0  BAG$", Text("Points"));
		// A close pass, 2.5 to the side: floor(4 - 2.5) + 1 points.
		bonus.transform.position = new Vector3(2.5f, 0.5f, player.transform.position.z + 10);
		Host.Frames(30);
		Assert.Equal("2  BAG$", Text("Points"));
		TextMesh text = Host.Live<TextMesh>().Single();
		Assert.Equal("+2", text.text);
		// The floating text sits 2 above the passed vehicle.
		Assert.Equal(bonus.transform.position + Vector3.up * 2, text.transform.position);
		AudioSource sound = Host.Live<AudioSource>().Single(a => a.name == "Point_Audio");
		Assert.True(sound.isPlaying);
		Assert.Equal("Point", sound.clip.name);
		// The text goes after 1.5 s, the sound after its 1 s clip, the vehicle 90 behind.
		Host.Frames(70);
		Assert.Empty(Host.Live<TextMesh>());
		Assert.DoesNotContain(Host.Live<AudioSource>(), a => a.name == "Point_Audio");
		Assert.True(bonus.activeSelf);
		Host.Frames(40);
		Assert.False(bonus.activeSelf);
		Assert.True(player.transform.position.z > bonus.transform.position.z + 89);
		// Placed again, it earns again.
		for (int i = 0; i < 400 && !bonus.activeSelf; i++)
		{
			Host.Frame();
		}
		// After waiting up to 400 frames for it to be active again, a pass 0.5 aside earns floor(4
		// - 0.5) + 1 = 4, taking the total from 2 to 6.
		bonus.transform.position = new Vector3(player.transform.position.x + 0.5f, 0.5f, player.transform.position.z + 10);
		Host.Frames(30);
		Assert.Equal("6  BAG$", Text("Points"));
	}

	[Fact]
	public void AWidePassEarnsNothingAndAPassedVehicleEarnsNothingAgain()
	{
		GameObject player = Drive(150);
		Transform car = Pool().First(t => t.gameObject.activeSelf && t.CompareTag("Traffic"));
		// 4 to the side: the close range ends just short of it.
		Place(car, 4, player.transform.position.z + 2);
		Host.Frames(25);
		// The wide pass still sets em, yet points stay 0.
		Assert.True(car.GetComponent<isPassed>().em);
		Assert.Equal(0f, Points());
		// Moved into close range and overtaken again, the already marked car earns nothing and
		// shows no text.
		Place(car, 2.5f, player.transform.position.z + 2);
		Host.Frames(25);
		Assert.True(player.transform.position.z > car.position.z);
		Assert.Equal(0f, Points());
		Assert.Empty(Host.Live<TextMesh>());
	}
}
