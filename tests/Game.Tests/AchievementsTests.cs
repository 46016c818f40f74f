/*
 * Loads the Achievements scene and checks the result through the host's draw list: which badge
 * images show as active for the saved badge flags, and how far horizontal swipes scroll the badge
 * row and where it stops.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementsTests : GameTest
{
	/// <summary>
	/// Takes the x of the first drawn image whose name ends in _0, which is the first badge, as the
	/// scroll position of the whole row.
	/// </summary>
	static float Row()
	{
		return Host.Draws.First(d => d.image != null && d.image.EndsWith("_0")).rect.x;
	}

	[Fact]
	public void ShowsEarnedBadgesActiveScrollsBySwipeAndGoesBack()
	{
		PlayerPrefs.SetInt("Smarta", 1);
		Load("Achievements");
		// Only index 1 is expected active, the one badge whose flag is set above.
		var expected = Enumerable.Range(0, 8).Select(i => (i == 1 ? "BadgeActive_" : "BadgeInactive_") + i);
		Assert.Equal(expected, Host.Draws.Where(d => d.image != null).Select(d => d.image));
		Swipe(-300, 0);
		// The row moves three pixels a pixel of finger travel.
		Assert.Equal(-900, Row());
		Tap(Host.Draws.Last(d => d.text == "DASHBOARD").rect);
		Assert.Equal("Dashboard", Host.scene);
	}

	[Fact]
	public void SwipesStopAtTheRowsEnds()
	{
		Load("Achievements");
		Swipe(-1000, 0);
		// Eight badges 375 apart overflow a 1280 screen by 1720.
		Assert.Equal(-1720, Row());
		Swipe(2000, 0);
		Assert.Equal(1, Row());
	}
}
