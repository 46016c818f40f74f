/*
 * Checks the Services screen, which lists five parts of the active car with a repair price or
 * "Good Condition" and spends Cash to clear a part's saved damage. Each test seeds damage and Cash
 * in PlayerPrefs before Load, so the screen reads them as it opens. It then taps or swipes and
 * reads back both the saved values and what the host drew.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest
{
	/// <summary>
	/// Collects every price label and every "Good Condition" label in draw order, so index 0 is the
	/// engine and index 2 the shocks.
	/// </summary>
	static string[] Statuses()
	{
		return Host.Draws.Where(d => d.text.StartsWith("$ ") || d.text == "Good Condition").Select(d => d.text).ToArray();
	}

	[Fact]
	public void RepairsADamagedPartForItsCost()
	{
		PlayerPrefs.SetFloat("DebeMatEngineDamage", 500);
		PlayerPrefs.SetFloat("Cash", 100);
		Load("Services");
		Assert.True(Shows("100"));
		// 500 damage gives a bar of 50, so the engine costs $ 50 and the other four parts show as
		// undamaged.
		Assert.Equal(new[] { "$ 50", "Good Condition", "Good Condition", "Good Condition", "Good Condition" }, Statuses());
		Tap("SERVICE", 2);
		Assert.Equal(50, PlayerPrefs.GetFloat("Cash"));
		Assert.Equal(0, PlayerPrefs.GetFloat("DebeMatEngineDamage"));
		Assert.True(Shows("50"));
		Assert.False(Shows("SERVICE"));
		Assert.All(Statuses(), s => Assert.Equal("Good Condition", s));
		Tap("DASHBOARD");
		Assert.Equal("Dashboard", Host.scene);
	}

	[Fact]
	public void ARepairCostingMoreThanTheCashChangesNothingAndExactCashIsEnough()
	{
		PlayerPrefs.SetFloat("DebeMatEngineDamage", 500);
		PlayerPrefs.SetFloat("Cash", 49);
		Load("Services");
		// 49 is one short of the $ 50 price, so the tap is refused and nothing is saved.
		Tap("SERVICE", 2);
		Assert.Equal(49, PlayerPrefs.GetFloat("Cash"));
		Assert.Equal(500, PlayerPrefs.GetFloat("DebeMatEngineDamage"));
		Assert.True(Shows("$ 50"));
		// Cash equal to the price is accepted and leaves exactly 0.
		PlayerPrefs.SetFloat("Cash", 50);
		Tap("SERVICE", 2);
		Assert.Equal(0, PlayerPrefs.GetFloat("Cash"));
		Assert.Equal(0, PlayerPrefs.GetFloat("DebeMatEngineDamage"));
	}

	[Fact]
	public void CostIsTheCappedBarOverThePartsPlace()
	{
		// Parts in order: engine, gear box, shocks, wheels, body; the bar is damage / 10, at most
		// 720 / 2.3 wide, and parts 2 to 4 divide it by their place.
		PlayerPrefs.SetFloat("DebeMatEngineDamage", 5000);
		PlayerPrefs.SetFloat("DebeMatGearBoxDamage", 600);
		PlayerPrefs.SetFloat("DebeMatShocksDamage", 600);
		PlayerPrefs.SetFloat("DebeMatWheelsDamage", 600);
		PlayerPrefs.SetFloat("DebeMatBodyDamage", 5);
		Load("Services");
		// 5000 damage gives 500, capped at about 313. 600 gives 60, divided by 1, 2 and 3 for the
		// gear box, shocks and wheels. The body's 5 shows as undamaged and gets no button.
		Assert.Equal(new[] { "$ 313", "$ 60", "$ 30", "$ 20", "Good Condition" }, Statuses());
		Assert.Equal(4, Host.Draws.Count(d => d.text == "SERVICE"));
	}

	[Fact]
	public void ServicesTheActiveCarsParts()
	{
		// Car 2 reads its damage under the RedBaron prefix: 200 gives 20, divided by the shocks'
		// place 2, so $ 10.
		PlayerPrefs.SetInt("ActiveCar", 2);
		PlayerPrefs.SetFloat("RedBaronMatShocksDamage", 200);
		PlayerPrefs.SetFloat("DebeMatShocksDamage", 800);
		PlayerPrefs.SetFloat("Cash", 100);
		Load("Services");
		Assert.Equal("$ 10", Statuses()[2]);
		Tap("SERVICE");
		Assert.Equal(90, PlayerPrefs.GetFloat("Cash"));
		Assert.Equal(0, PlayerPrefs.GetFloat("RedBaronMatShocksDamage"));
		Assert.Equal(800, PlayerPrefs.GetFloat("DebeMatShocksDamage"));
	}

	[Fact]
	public void SwipesBringTheFifthPartInAndStopAtTheEnds()
	{
		PlayerPrefs.SetFloat("DebeMatBodyDamage", 300);
		PlayerPrefs.SetFloat("Cash", 100);
		Load("Services");
		// The body's button starts beyond the right edge of the screen.
		Assert.True(Drawn("SERVICE").x > Screen.width);
		Swipe(-1000, 0);
		// Five parts 323 apart overflow 1280 by 335.
		Assert.Equal(-335.2f, Host.Draws.First(d => d.image == "Part_0").rect.x, 1);
		Tap("SERVICE");
		Assert.Equal(92, PlayerPrefs.GetFloat("Cash"));
		Assert.Equal(0, PlayerPrefs.GetFloat("DebeMatBodyDamage"));
		// A long swipe the other way stops with the first part back at x 1.
		Swipe(5000, 0);
		Assert.Equal(1, Host.Draws.First(d => d.image == "Part_0").rect.x);
	}
}
