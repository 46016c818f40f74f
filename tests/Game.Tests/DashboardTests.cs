/*
 * Tests for the Dashboard scene. Each test sets PlayerPrefs, loads the scene with the GameTest
 * helpers and reads the last frame's draws. It then taps a drawn label and checks which scene the
 * host loaded, or whether it quit.
 */
using UnityEngine;
using Xunit;

public class DashboardTests : GameTest
{
	// The badge count sits right after the first tab's icon.
	static string BadgeCount()
	{
		return Host.Draws[Host.Draws.FindIndex(d => d.image == "MenuIcon_0") + 1].text;
	}

	[Fact]
	public void ShowsTheSavedBalancesAndActiveCarAndPlayLoadsTheRace()
	{
		PlayerPrefs.SetFloat("Points", 42);
		PlayerPrefs.SetFloat("Cash", 7);
		PlayerPrefs.SetInt("ActiveCar", 2);
		Load("Dashboard", 2);
		// The saved values appear in several labels: 42 alone and in "HESHPOINTS: 42", 7 as "$ 7"
		// and "CASH: 7 BOB".
		Assert.True(Shows("42") && Shows("$ 7") && Shows("CASH: 7 BOB") && Shows("HESHPOINTS: 42"));
		Assert.Contains(Host.Draws, d => d.image == "CarImage_2");
		Tap("PLAY");
		Assert.Equal("Nairobi", Host.scene);
	}

	[Fact]
	public void EveryOtherButtonLoadsItsScene()
	{
		var buttons = new (string text, string scene)[]
		{
			("CHANGE VEHICLE", "Choose_Mat"), ("HOW TO PLAY", "Objective"), ("SETTINGS", "Settings"),
			("ACHIEVEMENTS", "Achievements"), ("SERVICE", "Services"), ("SERVICES", "Garage"),
			("GAME SETTINGS", "Settings")
		};
		foreach (var (text, scene) in buttons)
		{
			// Each tap leaves the dashboard, so the scene is loaded again before the next button.
			Load("Dashboard");
			Tap(text);
			Assert.Equal(scene, Host.scene);
		}
	}

	[Fact]
	public void BadgeCountIsTheNumberOfBadgesEarnedInOrder()
	{
		Load("Dashboard");
		Assert.Equal("0", BadgeCount());
		PlayerPrefs.SetInt("Starlet", 1);
		PlayerPrefs.SetInt("Smarta", 1);
		PlayerPrefs.SetInt("Hotshot", 1);
		// Reloading makes the scene read the three new flags; the count goes from 0 to 3.
		Load("Dashboard");
		Assert.Equal("3", BadgeCount());
	}

	[Fact]
	public void ExitGameAndTheBackKeyQuit()
	{
		Load("Dashboard");
		Tap("EXIT GAME");
		Assert.True(Host.quit);
		// Reset clears the quit flag, so the second check holds only if the back key quits.
		Host.Reset();
		Load("Dashboard");
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.True(Host.quit);
	}
}
