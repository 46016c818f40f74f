/*
 * Drives the Nairobi race scene through the host and the DrivingTest helpers. It checks badge
 * awards from badge points, when the crash screen opens and what its buttons bank into
 * PlayerPrefs, damage from hits, and the pause menu. It also covers the dust, gravel sound, skid
 * marks, shadow and engine pitch that follow the road and the car's motion. Instead of waiting for
 * the game to bring them, several tests move coins, a barrier, the cop car or the player's car
 * straight into place. They then assert on objects found by tag or name and on saved keys.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CrashAndPauseTests : DrivingTest
{
	static BadgePoints Badges
	{
		get { return GameObject.FindWithTag("badgePoints").GetComponent<BadgePoints>(); }
	}

	static GUITexture Notification
	{
		get { return GameObject.FindWithTag("Notification").GetComponent<GUITexture>(); }
	}

	static bool Crashed
	{
		get { return Car().GetComponent<CrashGUI>() != null; }
	}

	/// <summary>
	/// The tagged object's GUITexture being enabled is taken as that control showing on screen.
	/// </summary>
	static bool Shown(string tag)
	{
		return GameObject.FindWithTag(tag).GetComponent<GUITexture>().enabled;
	}

	// Moves the cop car, a rigidbody, 3.5 ahead into the player's car.
	static float RamWithCop()
	{
		// Single throws unless exactly one cop car is live; the cop's speed one frame after the
		// move is returned as the speed of the hit.
		CopCar_Setup cop = Host.Live<CopCar_Setup>().Single();
		cop.transform.position = Car().transform.position + new Vector3(0f, 0f, 3.5f);
		Host.Frame();
		return cop.rigidbody.velocity.magnitude;
	}

	// Job 17.
	[Fact]
	public void CoinsRaiseBadgePointsToStarletWhichShowsAndIsEarned()
	{
		StartRace();
		Gas(170);
		// Waits at most 200 frames for the first coin row to spawn.
		for (int i = 0; i < 200 && Host.Live<Money_Reg_1>().Count == 0; i++)
		{
			Host.Frame();
		}
		// From 10, the five coins must carry the points over Starlet's threshold while Smarta
		// stays unearned.
		Badges.badgePoints = 10;
		// A row of five coins, placed 20 ahead in the car's lane.
		Host.Live<Money_Reg_1>()[0].transform.parent.position = Car().transform.position + new Vector3(0f, 1f, 20f);
		Host.Frames(60);
		Assert.Equal("CA$H  5", GameObject.FindWithTag("Cash").GetComponent<GUIText>().text);
		Assert.Equal(1, PlayerPrefs.GetInt("Starlet"));
		Assert.Equal(0, PlayerPrefs.GetInt("Smarta"));
		Assert.True(Notification.enabled);
		// The notification shows the earned badge's texture, Badge_ followed by the badge's index.
		Assert.Equal("Badge_0", Notification.texture.name);
		Load("Achievements");
		// The earned flag outlasts the scene change, so badge 0 draws as active on the
		// Achievements screen.
		Assert.Equal("BadgeActive_0", Host.Draws.First(d => d.image != null).image);
	}

	[Fact]
	public void BadgesComeLowestFirstOnceEachAndShowForAbout4Seconds()
	{
		Load("Nairobi");
		// 30 points in one frame earn only the lowest unearned badge and reset the points to 0.
		Badges.badgePoints = 30;
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("Starlet"));
		Assert.Equal(0, PlayerPrefs.GetInt("Smarta"));
		Assert.Equal(0, Badges.badgePoints);
		// The display counter runs at 1.2 times time up to 5.
		Host.Frames(200);
		Assert.True(Notification.enabled);
		Host.Frames(10);
		Assert.False(Notification.enabled);
		// With the points reset, 20 falls short of Smarta and 25 reaches it.
		Badges.badgePoints = 20;
		Host.Frame();
		Assert.False(Notification.enabled);
		Badges.badgePoints = 25;
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("Smarta"));
		Assert.Equal("Badge_1", Notification.texture.name);
	}

	[Fact]
	public void MrFantasticComesAt150AfterSkillsOnWheels()
	{
		foreach (string badge in new[] { "Starlet", "Smarta", "Hotshot", "A_plus", "SkillsOnWheels" })
		{
			PlayerPrefs.SetInt(badge, 1);
		}
		Load("Nairobi");
		Badges.badgePoints = 149;
		Host.Frame();
		Assert.False(Notification.enabled);
		Badges.badgePoints = 150;
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("MrFantastic"));
		Assert.Equal(0, PlayerPrefs.GetInt("KingOfTheRoad"));
		// MrFantastic is index 5, right after the five preset badges at indexes 0 to 4.
		Assert.Equal("Badge_5", Notification.texture.name);
		Load("Achievements");
		Assert.Equal("BadgeActive_5", Host.Draws.Where(d => d.image != null).ElementAt(5).image);
	}

	// Job 18.
	[Fact]
	public void ThreeSecondsOnTheRoofOpenTheCrashScreenWhoseDashboardBanksTheRun()
	{
		// These are the saved totals the run is banked onto; the saved body damage must come
		// through unchanged.
		PlayerPrefs.SetFloat("Cash", 7f);
		PlayerPrefs.SetFloat("Points", 3f);
		PlayerPrefs.SetFloat("DebeMatBodyDamage", 40f);
		StartRace();
		Gas(100);
		Scoreboard score = Car().GetComponent<Scoreboard>();
		score.cash = 5f;
		score.points = 2f;
		// A 120 degree roll must last about three seconds: 145 frames (2.9 s) open nothing, and 10
		// more (3.1 s) open the crash screen once.
		Car().transform.eulerAngles = new Vector3(0f, 0f, 120f);
		Host.Frames(145);
		Assert.False(Crashed);
		Host.Frames(10);
		Assert.Single(Host.Live<CrashGUI>());
		// Under 5 km the line is one of the first two pairs.
		int line = Shows("UNAWEZA!!") ? 0 : 1;
		Assert.True(Shows(new[] { "UNAWEZA!!", "IZAA JOO" }[line]) && Shows(new[] { "'you can do better'", "'too bad'" }[line]));
		Assert.True(Shows("CA$H 5") && Shows("BAG$: 2") && Shows("Dist: " + score.currentDistance + "km"));
		Assert.InRange(score.currentDistance, 0.05f, 0.2f);
		Assert.False(Shown("Gas_Pedal"));
		Assert.False(Car().GetComponent<Acceleration>().enabled);
		Tap("Dashboard");
		Assert.Equal("Dashboard", Host.scene);
		// 7 + 5 = 12 cash and 3 + 2 = 5 points.
		Assert.Equal(12f, PlayerPrefs.GetFloat("Cash"));
		Assert.Equal(5f, PlayerPrefs.GetFloat("Points"));
		Assert.Equal(40f, PlayerPrefs.GetFloat("DebeMatBodyDamage"));
	}

	[Theory]
	[InlineData(7010f, "HAPO SAWA", "'good job'")]
	[InlineData(12010f, "KUJI BAMBA NAYO!!", "'show off'")]
	public void CrashLineFollowsTheDistance(float z, string sheng, string english)
	{
		Load("Nairobi");
		// Placing the car straight at z picks the distance band without driving; 155 frames cover
		// the three seconds upside down.
		Car().transform.position = new Vector3(0f, 0f, z);
		Car().transform.eulerAngles = new Vector3(0f, 0f, 120f);
		Host.Frames(155);
		Assert.True(Shows(sheng) && Shows(english));
		Assert.False(Shows("YOUR CAR IS DAMAGED"));
	}

	[Fact]
	public void FullScoreboardDamageSaysTheCarIsDamagedAtAnyDistance()
	{
		Load("Nairobi");
		Scoreboard score = Car().GetComponent<Scoreboard>();
		// The fill is 0.013 a point, full at 1280 / 6.2 pixels.
		score.bodyDamage = 15800f;
		Host.Frames(3);
		Assert.False(Crashed);
		Assert.Equal(15800f * 0.013f, Named<GUITexture>("Damage_Fill").pixelInset.width, 2);
		// 15900 * 0.013 = 206.7 passes 1280 / 6.2 ≈ 206.45, where 15800 gave 205.4, so only now
		// does the crash screen open, and the damage message replaces the distance line.
		score.bodyDamage = 15900f;
		Car().transform.position = new Vector3(0f, 0f, 12010f);
		Host.Frames(3);
		Assert.True(Shows("NDAI IMEBEAT") && Shows("YOUR CAR IS DAMAGED"));
		Assert.False(Shows("KUJI BAMBA NAYO!!"));
		Assert.False(Car().GetComponent<CrashCheck>().enabled);
	}

	[Fact]
	public void DamageBarOpensTheCrashScreenOnlyWhenFullAndRestartBanksNothing()
	{
		Load("Nairobi", 3);
		Assert.False(Crashed);
		// Five parts over 100 / 1.5 each fill the 100-wide bar at 6667.
		PlayerPrefs.SetFloat("IntelMatBodyDamage", 6600f);
		Host.Frames(3);
		Assert.False(Crashed);
		// 6600 stays under the 6667 that fills the bar; 6700 passes it.
		PlayerPrefs.SetFloat("IntelMatBodyDamage", 6700f);
		Host.Frames(3);
		Assert.Single(Host.Live<CrashGUI>());
		Assert.True(Shows("YOUR CAR IS DAMAGED"));
		Assert.False(Car().GetComponent<Acceleration>().enabled);
		Car().GetComponent<Scoreboard>().cash = 5f;
		Tap("Restart", 2);
		Assert.Equal("Nairobi", Host.scene);
		// Restart reloads Nairobi with the car back at z 10, and neither Cash nor the damage key
		// exists, so nothing was banked.
		Assert.Equal(10f, Car().transform.position.z);
		Assert.False(PlayerPrefs.HasKey("Cash"));
		Assert.False(PlayerPrefs.HasKey("DebeMatBodyDamage"));
	}

	[Fact]
	public void HitsOver4Point5AddDamageToEveryPartAndFasterOnesCallTheConductor()
	{
		Load("Nairobi", 30);
		Scoreboard score = Car().GetComponent<Scoreboard>();
		float slow = RamWithCop();
		// A hit between 2 and 4.5 stays under the threshold: it adds no damage and calls no
		// conductor voice.
		Assert.InRange(slow, 2f, 4.5f);
		Host.Frames(60);
		Assert.Equal(0f, score.damage);
		Assert.Null(GameObject.FindWithTag("ConductorVoice"));
		float fast = RamWithCop();
		Assert.InRange(fast, 10f, 20f);
		Host.Frames(10);
		// A hit adds 0.03 of its speed to each of the five parts, once.
		Assert.Equal(0.03f * fast, score.engineDamage, 2);
		Assert.Equal(score.engineDamage * 5, score.damage, 2);
		// Damage's own bar counts each hit once too, slow ones as well: the body takes 1 / 1.2 of it.
		Assert.Equal(0.03f * (slow + fast) / 1.2f, PlayerPrefs.GetFloat("IntelMatBodyDamage"), 2);
		// The faster cop-car hit starts the conductor voice, but the Crash sound stays off.
		Assert.True(GameObject.FindWithTag("ConductorVoice").GetComponent<AudioSource>().isPlaying);
		Assert.False(Playing("Crash"));
	}

	[Fact]
	public void CrashCheckNeedsThreeUnbrokenSecondsFacingBackOrOnABarrier()
	{
		Load("Nairobi");
		// Facing back for 140 frames (2.8 s), then one frame facing forward, restarts the count.
		// Another 140 frames open nothing, and 15 more make 155 frames (3.1 s) in one unbroken
		// spell.
		Car().transform.eulerAngles = new Vector3(0f, 180f, 0f);
		Host.Frames(140);
		Car().transform.eulerAngles = Vector3.zero;
		Host.Frame();
		Car().transform.eulerAngles = new Vector3(0f, 180f, 0f);
		Host.Frames(140);
		Assert.False(Crashed);
		Host.Frames(15);
		Assert.True(Crashed);
		StartRace();
		Gas(330);
		GameObject barrier = GameObject.FindWithTag("Concrete_Barrier");
		Host.Release();
		// With the barrier held 2 ahead every frame, the car stays against it; the crash screen
		// must not open through frame 145 and must be open, once, by frame 160.
		for (int i = 0; i < 160; i++)
		{
			Assert.True(i > 145 || !Crashed);
			barrier.transform.position = Car().transform.position + new Vector3(0f, 0f, 2f);
			Host.Frame();
		}
		Assert.Single(Host.Live<CrashGUI>());
	}

	[Fact]
	public void HardBarrierHitsSoundTheCrashAndAskForASnapshotWhenAirborne()
	{
		StartRace();
		Gas(330);
		GameObject barrier = Await("Concrete_Barrier", 400);
		barrier.transform.position = Car().transform.position + new Vector3(0f, 0f, 3f);
		Host.Frame();
		Assert.True(Playing("Crash"));
		Assert.NotNull(GameObject.FindWithTag("ConductorVoice"));
		// The array is fetched before the frames run, so slot 0 can be checked afterwards: it
		// stays null while the car is on the ground and is filled once the car is raised 1.
		Texture2D[] images = Car().GetComponent<CrashCheck>().jumpImages;
		Host.Frames(2);
		Assert.Null(images[0]);
		Car().transform.position += new Vector3(0f, 1f, 0f);
		Host.Frames(2);
		Assert.NotNull(images[0]);
	}

	// Job 19.
	[Fact]
	public void PauseButtonStopsTimeShowsThePauseMenuAndResumeRestoresIt()
	{
		StartRace();
		Gas(100);
		// A touch at (1200, 190) hits the pause button.
		Host.Touch(1200, 190);
		Host.Frames(2);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shows("RESUME GAME") && Shows("DASHBOARD"));
		Assert.True(GameObject.FindWithTag("Paused_text").GetComponent<GUIText>().enabled);
		Assert.False(Shown("Pause_Btn"));
		float z = Car().transform.position.z;
		// Frames still run while paused, but with timeScale 0 the car's z does not change.
		Host.Frames(20);
		Assert.Equal(z, Car().transform.position.z);
		Host.Release();
		Tap("RESUME GAME", 2);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shows("RESUME GAME"));
		Assert.False(GameObject.FindWithTag("Paused_text").GetComponent<GUIText>().enabled);
		Assert.True(Shown("Pause_Btn"));
		Host.Frames(5);
		Assert.True(Car().transform.position.z > z);
	}

	[Fact]
	public void PauseMenuDashboardSavesTheActiveCarsDamageAndBanksTheRun()
	{
		// ActiveCar 2 is the RED BARON, so only its damage keys are written and Debe's stay
		// absent.
		PlayerPrefs.SetInt("ActiveCar", 2);
		PlayerPrefs.SetFloat("RedBaronMatShocksDamage", 50f);
		PlayerPrefs.SetFloat("Cash", 10f);
		PlayerPrefs.SetFloat("Points", 1f);
		StartRace();
		Scoreboard score = Car().GetComponent<Scoreboard>();
		score.cash = 3f;
		score.points = 2f;
		Host.Touch(1200, 190);
		Host.Frames(2);
		Host.Release();
		Tap("DASHBOARD");
		Assert.Equal("Dashboard", Host.scene);
		Assert.Equal(1f, Time.timeScale);
		// 10 + 3 = 13 cash and 1 + 2 = 3 points; the shocks damage keeps its saved 50, and the
		// body damage gains a key.
		Assert.Equal(13f, PlayerPrefs.GetFloat("Cash"));
		Assert.Equal(3f, PlayerPrefs.GetFloat("Points"));
		Assert.Equal(50f, PlayerPrefs.GetFloat("RedBaronMatShocksDamage"));
		Assert.True(PlayerPrefs.HasKey("RedBaronMatBodyDamage"));
		Assert.False(PlayerPrefs.HasKey("DebeMatShocksDamage"));
	}

	[Fact]
	public void PauseTouchButtonsAreHiddenSoAStrayTouchKeepsTheRaceGoing()
	{
		StartRace();
		Host.Touch(850, 390);
		Host.Frames(2);
		Assert.Equal("Nairobi", Host.scene);
		Assert.False(Named<GUITexture>("Dashboard_btn").enabled || Named<GUITexture>("Resume_btn").enabled);
	}

	// Job 20.
	[Fact]
	public void MurramRaisesDustAndGravelAndAHardSlideLaysSkidMarksThatFade()
	{
		StartRace();
		Gas(145);
		// z 60-90 of the road piece is murram.
		Assert.InRange(Car().transform.position.z, 60f, 90f);
		Assert.True(Playing("Gravel"));
		// The sounds' AudioPosition follows the car.
		Assert.Equal(Car().transform.position.z, GameObject.FindWithTag("AudioPosition").transform.position.z, 0.01f);
		Assert.Contains(Host.Live<Dust>(), d => d.newDust.activeSelf && d.newDust.GetComponent<ParticleSystem>().isPlaying);
		Host.Frames(55);
		Assert.False(Playing("Gravel"));
		Assert.DoesNotContain(Host.Live<Dust>(), d => d.newDust.activeSelf);
		Assert.Equal(0, SkidsUnder(Car().transform.position));
		// A tilt of 0.5 for 3 frames lays at least two marks under the car and starts the tire
		// screech.
		Host.tilt = 0.5f;
		Host.Frames(3);
		Assert.True(SkidsUnder(Car().transform.position) >= 2);
		Assert.True(Playing("TireScreech"));
		Host.tilt = 0f;
		// The mesh is held so that its destruction can be seen, as a destroyed UnityEngine.Object
		// compares equal to null.
		Mesh mark = Host.Live<MeshFilter>().First(m => m.name == "skidObject").mesh;
		// Marks go after a second, their meshes with them.
		Host.Frames(55);
		Assert.DoesNotContain(Host.Live<MeshFilter>(), m => m.name == "skidObject");
		Assert.True(mark == null);
		// A wheel turned across the car slides at its speed and lays its mark across too.
		Host.Live<SkidMeshCreator>().Last().transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		Host.Frame();
		Vector3[] quad = Host.Live<MeshFilter>().Single(m => m.name == "skidObject").mesh.vertices;
		Assert.Equal(-0.2f, quad[3].z - quad[2].z, 3);
	}

	[Fact]
	public void NoSkidMarksOnMurramOrUnderTheSlipThreshold()
	{
		StartRace();
		Gas(60);
		// 25 * 0.1 * handling 1.5 = 3.75 degrees: at 20 units/s that slides 1.3 sideways.
		Host.tilt = 0.1f;
		Host.Frames(20);
		Assert.Equal(0, SkidsUnder(Car().transform.position));
		Host.tilt = 0f;
		// Drives straight to z 62, inside the murram band, then turns hard; the tilt that laid
		// marks in the previous test lays none here.
		for (int i = 0; i < 100 && Car().transform.position.z < 62f; i++)
		{
			Host.Frame();
		}
		Host.tilt = 0.5f;
		Host.Frames(10);
		// The car is still under z 88 and the gravel is playing, so the hard turn happened on
		// murram.
		Assert.True(Car().transform.position.z < 88f && Playing("Gravel"));
		Assert.Equal(0, SkidsUnder(Car().transform.position));
	}

	[Fact]
	public void TheRivalLeavesSkidMarksOnAHardSlide()
	{
		StartRace();
		Car().transform.position = new Vector3(0f, 0f, 300f);
		GameObject rival = Await("RivalCar", 2);
		Host.Frames(75);
		Assert.Equal(0, SkidsUnder(rival.transform.position));
		// Turned 60 degrees across its path, its wheels slide 0.87 of its speed sideways.
		rival.transform.eulerAngles = new Vector3(0f, 60f, 0f);
		Host.Frames(2);
		Assert.True(SkidsUnder(rival.transform.position) >= 2);
		// The screech must come from an AudioSource two levels below the rival, not from the
		// player's car.
		Assert.Contains(Host.Live<AudioSource>(), a => a.isPlaying && a.clip.name == "TireScreech" && a.transform.parent.parent == rival.transform);
	}

	[Fact]
	public void ShadowHidesWhenTippedAndEnginePitchFollowsSpeed()
	{
		StartRace();
		GameObject shadow = Named<ShadowProjector>("Shadow").gameObject;
		AudioSource engine = GameObject.FindWithTag("Engine_Audio").GetComponent<AudioSource>();
		Assert.Equal(1.1f, engine.pitch);
		Gas(250);
		// Speed / 15, held to 1.5 above 22.5 units/s.
		Assert.Equal(1.5f, engine.pitch);
		Assert.True(shadow.activeSelf);
		Car().transform.eulerAngles = new Vector3(0f, 0f, 120f);
		Host.Frame();
		Assert.False(shadow.activeSelf);
		Car().transform.eulerAngles = Vector3.zero;
		Host.Frame();
		Assert.True(shadow.activeSelf);
	}
}
