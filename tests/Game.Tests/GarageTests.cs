/*
 * Tests for the Garage scene. Each test seeds saved part damage, loads the scene, then measures
 * damage bars in the last frame's draws. It taps a part's REPAIR label and checks both the saved
 * damage and the redrawn bar.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
	// Each part draws its picture, the bar's track, then the damage bar.
	static float Bar(int part)
	{
		// Image-less boxes come in pairs per part, track then bar; part 2 is therefore box 5.
		return Host.Draws.Where(d => d.kind == "Box" && d.image == null).ElementAt(2 * part + 1).rect.width;
	}

	static void Repair(int part)
	{
		Tap(Host.Draws.Where(d => d.text == "REPAIR").ElementAt(part).rect, 2);
	}

	[Fact]
	public void RepairHalvesThePartsSavedDamage()
	{
		PlayerPrefs.SetFloat("IntelMatBodyDamage", 400);
		Load("Garage");
		// 400 / 2 is over the bar's full width, 240 / 1.2 / 1.2.
		Assert.Equal(166.7f, Bar(0), 1);
		Repair(0);
		Assert.Equal(200, PlayerPrefs.GetFloat("IntelMatBodyDamage"));
		// Part 0's bar is damage / 2: 200 gives 100, then 100 gives 50.
		Assert.Equal(100, Bar(0));
		Repair(0);
		Assert.Equal(100, PlayerPrefs.GetFloat("IntelMatBodyDamage"));
		Assert.Equal(50, Bar(0));
	}

	[Fact]
	public void EachBarIsDamageOverTwiceThePartsPlaceAndRepairTouchesOnlyItsPart()
	{
		PlayerPrefs.SetFloat("IntelMatShocksDamage", 400);
		PlayerPrefs.SetFloat("IntelMatEngineDamage", 1000);
		Load("Garage");
		// Part 1 divides by 4 (400 / 4 = 100), part 4 by 10 (1000 / 10 = 100).
		Assert.Equal(100, Bar(1));
		Assert.Equal(100, Bar(4));
		Repair(4);
		Assert.Equal(500, PlayerPrefs.GetFloat("IntelMatEngineDamage"));
		Assert.Equal(50, Bar(4));
		// Repairing part 4 leaves part 1's saved damage and bar as they were.
		Assert.Equal(400, PlayerPrefs.GetFloat("IntelMatShocksDamage"));
		Assert.Equal(100, Bar(1));
	}

	[Fact]
	public void SwipesStopAtTheEnds()
	{
		Load("Garage");
		Swipe(-1000, 0);
		// Five 240-wide pictures scroll at most 5 * 120 left.
		Assert.Equal(-600, Drawn("").x);
		Swipe(2000, 0);
		// The opposite end stops at 15, however far the swipe goes.
		Assert.Equal(15, Drawn("").x);
	}
}
