using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GlobalsU;
using UnityEngine;
using Xunit;

// The stand-in and Globals are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scenes of example/Scenes.cs as the start does: clicks, frames, and what was drawn.</summary>
static class Play {
	public const float Water = -25.19f;

	/// <summary>Globals' statics as a new run of the program has them.</summary>
	static readonly FieldInfo[] globals = typeof(Globals).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] fresh = globals.Select(f => f.GetValue(null)).ToArray();

	/// <summary>A new run of the program, with a preferences file of these lines ("key\tvalue").</summary>
	public static void Start(bool title = false, params string[] prefs) {
		Host.prefsPath = Path.GetTempFileName();
		File.WriteAllLines(Host.prefsPath, prefs);
		Restart(title);
	}

	/// <summary>A new run of the program on the same preferences file.</summary>
	public static void Restart(bool title = false) {
		Host.Reset();
		for (int i = 0; i < globals.Length; i++) globals[i].SetValue(null, fresh[i]);
		Scenes.Register(title);
		Host.Load(0);
		Host.Frame();
	}

	/// <summary>Through the intro and the nation buttons into the game.</summary>
	public static void NewGame(string nation = "English") {
		Start();
		Button("Continue");
		Button(nation);
	}

	/// <summary>Load Game from a save of these lines, by a player of that nation (a nation is not saved).</summary>
	public static void LoadGame(string nation, params string[] prefs) {
		Start(false, prefs.Append("HPTotal\t30").ToArray());
		Globals.Faction = nation;
		Button("Load Game");
	}

	public static void Frames(int n) {
		for (int i = 0; i < n; i++) Host.Frame();
	}

	/// <summary>Runs frames until the condition holds, at most max of them.</summary>
	public static bool Until(Func<bool> condition, int max) {
		for (int i = 0; i < max && !condition(); i++) Host.Frame();
		return condition();
	}

	/// <summary>A click at a GUI point (origin top-left).</summary>
	public static void Click(float x, float y) => Host.Click(new Vector3(x, Screen.height - y, 0));

	/// <summary>A click in the middle of the button drawn last frame with this text.</summary>
	public static void Button(string text) {
		var rect = Host.drawn.Last(d => d.kind == "button" && d.text == text).rect;
		Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
	}

	/// <summary>A click where the world point shows.</summary>
	public static void ClickAt(float x, float y, float z) => Host.Click(Camera.main.WorldToScreenPoint(new Vector3(x, y, z)));

	/// <summary>One frame with the pointer where the world point shows.</summary>
	public static void Hover(Vector3 point) {
		Host.mousePosition = Camera.main.WorldToScreenPoint(point);
		Host.Frame();
	}

	public static bool Shows(string text) => Host.drawn.Any(d => d.text == text);

	public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.name == name);
}
