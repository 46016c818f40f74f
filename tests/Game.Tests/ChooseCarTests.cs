/*
 * Runs the Choose_Mat car screen from PlayerPrefs that each test sets, then reads the outcome back
 * from PlayerPrefs and from the host's draw list. It covers paging through three cars with the
 * arrow buttons and buying a car with the bags saved under Points. It also covers selecting a car
 * into ActiveCar and the error shown when the bags fall short.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChooseCarTests : GameTest
{
	const string NoBags = "YOU DON'T HAVE ENOUGH BAG$";

	// The arrows are the untitled buttons, one on each half of the screen.
	static Rect? Arrow(bool right)
	{
		// The Rect? cast makes FirstOrDefault give null when no such button is drawn, which is how
		// the tests see that an arrow is hidden at the first or last car.
		return Host.Draws.Where(d => d.kind == "Button" && d.text == "" && d.rect.x > 640 == right).Select(d => (Rect?)d.rect).FirstOrDefault();
	}

	// A spec row draws its caption, the car's name, the bar's track, then the bar.
	static float Bar(string spec)
	{
		// The bar's width is the spec's value, for example 40 for DEBE, 88 for SPEED DEMON and 60
		// for RED BARON under TOP SPEED.
		return Host.Draws[Host.Draws.FindIndex(d => d.text == spec) + 3].rect.width;
	}

	[Fact]
	public void BuysSpeedDemonWithBagsSelectsItAndPlays()
	{
		PlayerPrefs.SetFloat("Points", 250);
		Load("Choose_Mat");
		Tap(Arrow(true).Value);
		Assert.True(Shows("SPEED DEMON") && Shows("250"));
		Assert.Equal(88, Bar("TOP SPEED"));
		Tap("200 BAG$", 2);
		// 250 - 200 leaves 50 bags, which the screen then shows.
		Assert.Equal(50, PlayerPrefs.GetFloat("Points"));
		Assert.Equal(1, PlayerPrefs.GetInt("intelBought"));
		Assert.True(Shows("50"));
		Tap("SELECT MA3", 2);
		Assert.Equal(1, PlayerPrefs.GetInt("ActiveCar"));
		Tap("PLAY");
		Assert.Equal("Nairobi", Host.scene);
	}

	[Fact]
	public void BuyingWithTooFewBagsKeepsTheBalanceAndShowsTheErrorForFiveSeconds()
	{
		PlayerPrefs.SetFloat("Points", 150);
		Load("Choose_Mat");
		Tap(Arrow(true).Value);
		Tap("200 BAG$", 2);
		Assert.Equal(150, PlayerPrefs.GetFloat("Points"));
		Assert.Equal(0, PlayerPrefs.GetInt("intelBought"));
		Assert.True(Shows(NoBags));
		// While the error is up, the buy button is not drawn.
		Assert.False(Shows("200 BAG$"));
		// 50 frames a second: 4.8 s, then 5.2 s after the tap.
		Host.Frames(238);
		Assert.True(Shows(NoBags));
		Host.Frames(20);
		Assert.False(Shows(NoBags));
		Assert.True(Shows("200 BAG$"));
	}

	[Fact]
	public void RedBaronIsBoughtWithExactlyItsPrice()
	{
		PlayerPrefs.SetFloat("Points", 100);
		Load("Choose_Mat");
		Tap(Arrow(true).Value);
		Tap(Arrow(true).Value);
		Tap("100 BAG$", 2);
		Assert.Equal(0, PlayerPrefs.GetFloat("Points"));
		Assert.Equal(1, PlayerPrefs.GetInt("redBaronBought"));
		Tap("SELECT MA3", 2);
		Assert.Equal(2, PlayerPrefs.GetInt("ActiveCar"));
		Assert.True(Shows("PLAY"));
		// Paged to another bought car, the button asks for that car's selection again.
		Tap(Arrow(false).Value);
		Tap(Arrow(false).Value, 2);
		Assert.False(Shows("PLAY"));
		Tap("SELECT MA3", 2);
		Assert.Equal(0, PlayerPrefs.GetInt("ActiveCar"));
	}

	[Fact]
	public void ArrowsPageThroughTheThreeCarsAndStopAtTheEnds()
	{
		Load("Choose_Mat");
		Assert.True(Shows("DEBE") && Shows("SELECT MA3"));
		Assert.Equal(40, Bar("TOP SPEED"));
		// On the first car there is no left arrow.
		Assert.Null(Arrow(false));
		Tap(Arrow(true).Value);
		Tap(Arrow(true).Value, 2);
		Assert.True(Shows("RED BARON") && Shows("100 BAG$"));
		Assert.Equal(60, Bar("TOP SPEED"));
		Assert.Null(Arrow(true));
		Tap(Arrow(false).Value, 2);
		Assert.True(Shows("SPEED DEMON") && Shows("200 BAG$"));
		Tap("DASHBOARD");
		Assert.Equal("Dashboard", Host.scene);
	}
}
