/*
 * Tests for the how-to-play scene, Objective. Swipes move the pages sideways and the cards
 * vertically, each within bounds, and a DASHBOARD label returns to the Dashboard.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HowToPlayTests : GameTest
{
	static Rect Image(string name)
	{
		return Host.Draws.First(d => d.image == name).rect;
	}

	[Fact]
	public void SwipesScrollThePagesAndTheCardsAndDashboardGoesBack()
	{
		Load("Objective");
		Assert.Equal(0, Image("Page_0").x);
		// The cards start at 720 / 2.8.
		Assert.Equal(257.14f, Image("Objective_0").y, 2);
		// A swipe of 100 moves the pages 300 left and lifts the cards 150, from 257.14 to 107.14.
		Swipe(-100, 100);
		Assert.Equal(-300, Image("Page_0").x);
		Assert.Equal(107.14f, Image("Objective_0").y, 2);
		// More than one DASHBOARD label is drawn; this taps the last one, and the next test taps
		// the first.
		Tap(Host.Draws.Last(d => d.text == "DASHBOARD").rect);
		Assert.Equal("Dashboard", Host.scene);
	}

	[Fact]
	public void SwipesStopAtTheBoundsAndTheTopBarGoesBack()
	{
		Load("Objective");
		Swipe(-1000, 5000);
		// Five pages 375 apart overflow 1280 by 595; four 600-high cards lift at most 960.
		Assert.Equal(-595, Image("Page_0").x);
		Assert.Equal(-960, Image("Objective_0").y);
		Swipe(3000, -10000);
		// Swiped back far, the pages stop at 1 and the cards return to their start.
		Assert.Equal(1, Image("Page_0").x);
		Assert.Equal(257.14f, Image("Objective_0").y, 2);
		Tap("DASHBOARD");
		Assert.Equal("Dashboard", Host.scene);
	}
}
