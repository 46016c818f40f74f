// Shared start for the tests: the example's scenes on the engine stand-in, one test at a time, each
// from cleared PlayerPrefs, a fresh clock and a seeded Random.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	static GameTest()
	{
		Scenes.Register();
	}

	protected GameTest()
	{
		Host.Reset();
		UnityEngine.Random.seed = 1;
	}

	protected static void Load(string scene, int frames = 1)
	{
		Host.Load(scene);
		Host.Frames(frames);
	}

	// The rect of the first draw of the last frame whose text is the one given.
	protected static Rect Drawn(string text)
	{
		return Host.Draws.First(d => d.text == text).rect;
	}

	protected static bool Shows(string text)
	{
		return Host.Draws.Any(d => d.text == text);
	}

	// A GUI tap at the rect's centre, in the next frame.
	protected static void Tap(Rect r, int frames = 1)
	{
		Host.tap = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		Host.Frames(frames);
	}

	protected static void Tap(string text, int frames = 1)
	{
		Tap(Drawn(text), frames);
	}

	// One frame with the finger moved by (dx, dy) screen pixels, y up.
	protected static void Swipe(float dx, float dy)
	{
		Host.Swipe(dx, dy);
		Host.Frame();
	}
}
