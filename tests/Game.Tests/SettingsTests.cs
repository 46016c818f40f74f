/*
 * Checks that the Settings screen's three sliders write handling, effects volume and music volume
 * to PlayerPrefs, that defaults are saved on load, and that a stored handling value is kept.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	[Fact]
	public void DrawsTheThreeRowsSavesDefaultsAndSavesATappedSliderValue()
	{
		Load("Settings");
		Assert.True(Shows("HANDLING") && Shows("SOUND EFFECTS") && Shows("MUSIC"));
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("handling"));
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("effects_volume"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("soundTrack_volume"));
		// The handling slider runs 0 to 2.5 along its track; a tap at a fifth of it saves 0.5.
		Rect track = Host.Draws.Find(d => d.kind == "HorizontalSlider").rect;
		Host.tap = new Vector2(track.x + track.width / 5, track.y + track.height / 2);
		Host.Frame();
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("handling"), 3);
		Tap("DASHBOARD");
		Assert.Equal("Dashboard", Host.scene);
	}

	[Fact]
	public void StartsFromSavedValues()
	{
		PlayerPrefs.SetFloat("handling", 2f);
		Load("Settings");
		// The saved 2 survives the load instead of being reset to the 1.5 default.
		Assert.Equal(2f, PlayerPrefs.GetFloat("handling"));
	}

	[Fact]
	public void VolumeSlidersRunFromZeroToOne()
	{
		Load("Settings");
		// The second slider is the effects volume; tapping its midpoint saves 0.5 on a 0 to 1
		// range.
		Rect effects = Host.Draws.FindAll(d => d.kind == "HorizontalSlider")[1].rect;
		Host.tap = new Vector2(effects.x + effects.width / 2, effects.y + effects.height / 2);
		Host.Frame();
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("effects_volume"), 3);
	}
}
