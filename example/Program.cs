// The example's start: loads a scene, runs the steps given (frames, taps, touches, prefs...) and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Invariant culture makes float.Parse and the number formats below use a point, so
		// "tilt:0.5" parses as 0.5 whatever the machine's culture.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		// The first argument is a scene name unless it holds a colon or is one of the bare verbs
		// show and release: "Nairobi frames:60" loads Nairobi, while "frames:60" runs in
		// Dashboard.
		bool named = args.Length > 0 && !args[0].Contains(':') && args[0] != "show" && args[0] != "release";
		Host.Load(named ? args[0] : "Dashboard");
		foreach (string step in args.Skip(named ? 1 : 0))
		{
			// Application.Quit sets this flag, so any later steps are dropped.
			if (Host.quit)
			{
				break;
			}
			Run(step);
		}
		// Prints at the end unless the last step was show and has already printed; after a quit
		// that step may not have run, so it prints anyway.
		if (args.Length == 0 || args[args.Length - 1] != "show" || Host.quit)
		{
			Show();
		}
	}

	static void Run(string step)
	{
		string verb = step.Split(':')[0];
		// Everything after the first colon, so "int:Cash=5" gives verb int and arg "Cash=5"; a
		// step with no colon gets an empty arg.
		string arg = step.Contains(':') ? step.Substring(verb.Length + 1) : "";
		// key, int and float take a name, not numbers; the other verbs split on commas, so
		// "tap:640,360" gives n = [640, 360], and too few numbers throws at n[0] or n[1].
		float[] n = verb is "int" or "float" or "key" ? new float[0] : arg.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(Num).ToArray();
		switch (verb)
		{
			case "frames":
				Host.Frames((int)n[0]);
				break;
			case "tap":
				// A tap lasts one frame: Host.Frame clears it after the frame run below.
				Host.tap = new Vector2(n[0], n[1]);
				break;
			case "touch":
				Host.Touch(n[0], n[1]);
				break;
			case "release":
				Host.Release();
				break;
			case "swipe":
				Host.Swipe(n[0], n[1]);
				break;
			case "tilt":
				Host.tilt = n[0];
				break;
			case "key":
				Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), arg));
				break;
			case "int":
				PlayerPrefs.SetInt(arg.Split('=')[0], int.Parse(arg.Split('=')[1]));
				break;
			case "float":
				PlayerPrefs.SetFloat(arg.Split('=')[0], Num(arg.Split('=')[1]));
				break;
			case "rotate":
				// Needs a live, active object tagged PlayerCar; otherwise FindWithTag gives null
				// and .transform throws.
				GameObject.FindWithTag("PlayerCar").transform.eulerAngles = new Vector3(n[0], n[1], n[2]);
				break;
			case "show":
				Show();
				break;
			default:
				throw new ArgumentException("unknown step: " + step);
		}
		// An input step is taken in one frame, run here.
		if (verb is "tap" or "touch" or "release" or "swipe" or "key")
		{
			Host.Frame();
		}
	}

	static float Num(string s) => float.Parse(s);

	/// <summary>
	/// At most one decimal, so a width of 12 prints "12" and 12.5 prints "12.5".
	/// </summary>
	static string R(Rect r) => string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", r.x, r.y, r.width, r.height);

	static void Show()
	{
		Console.WriteLine("== {0}  time {1:0.##}  timeScale {2}", Host.scene, Time.time, Time.timeScale);
		foreach (GUI.Draw d in Host.Draws)
		{
			Console.WriteLine("  gui {0} \"{1}\" {2}{3}", d.kind, d.text, R(d.rect), d.image != null ? " image " + d.image : "");
		}
		foreach (GUIText t in Host.Live<GUIText>().Where(t => t.enabled))
		{
			Console.WriteLine("  guitext \"{0}\"", t.text);
		}
		foreach (GUITexture t in Host.Live<GUITexture>().Where(t => t.enabled))
		{
			Console.WriteLine("  guitexture {0} {1}", t.tag, R(t.pixelInset));
		}
		foreach (TextMesh t in Host.Live<TextMesh>())
		{
			Console.WriteLine("  textmesh \"{0}\"", t.text);
		}
		foreach (AudioSource a in Host.Live<AudioSource>().Where(a => a.isPlaying))
		{
			Console.WriteLine("  sound {0} ({1})", a.clip ? a.clip.name : "no clip", a.name);
		}
		// Only objects given a tag are listed.
		foreach (Transform t in Host.Live<Transform>().Where(t => t.tag != "Untagged"))
		{
			Vector3 p = t.position;
			Console.WriteLine("  object {0} [{1}] at ({2:0.##}, {3:0.##}, {4:0.##})", t.name, t.tag, p.x, p.y, p.z);
		}
		Console.WriteLine("  prefs " + string.Join(", ", Host.Prefs.Select(kv => kv.Key + "=" + kv.Value)));
		if (Host.quit)
		{
			Console.WriteLine("  quit");
		}
	}
}
