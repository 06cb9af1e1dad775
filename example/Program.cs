// The start: does the host's part for the game's scripts. It registers the scenes of Scenes.cs, loads
// scene 0 and runs frames on commands read from standard input, one a line (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Scenes.Register(args.Length > 0 && args[0] == "title");
		Host.Load(0);
		Host.Frame();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		if (!Host.quit) Application.Quit();
	}

	static void Run(string[] words) {
		float F(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words[0]) {
			case "click":
				Host.Click(new Vector3(F(1), Screen.height - F(2), 0));
				break;
			case "clickat":
				Host.Click(Camera.main.WorldToScreenPoint(new Vector3(F(1), F(2), F(3))));
				break;
			case "wait":
				for (int i = int.Parse(words[1]); i > 0 && !Host.quit; i--) Host.Frame();
				break;
			case "orbit":
				Host.axes["Mouse X"] = F(1);
				Host.axes["Mouse Y"] = F(2);
				Host.Frame();
				Host.axes.Clear();
				break;
			case "scroll":
				Host.axes["Mouse ScrollWheel"] = F(1);
				Host.Frame();
				Host.axes.Clear();
				break;
			case "touch":
				Host.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(F(1), F(2)) } };
				Host.Frame();
				Host.touches = new Touch[0];
				break;
			case "show":
				Show();
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("unknown command; use click, clickat, wait, orbit, scroll, touch, show or quit");
				break;
		}
	}

	/// <summary>The last frame's GUI; the active objects nested under their parents, with their positions,
	/// their turn (local Euler angles) and what their emitters and renderers show; and the ads.</summary>
	static void Show() {
		foreach (var (kind, r, text) in Host.drawn)
			Console.WriteLine(FormattableString.Invariant($"{kind} ({r.x:0.#}, {r.y:0.#}, {r.width:0.#}, {r.height:0.#}) ")
				+ (kind == "texture" ? text : "\"" + text?.Replace("\n", "\\n") + "\""));
		foreach (var g in Host.objects)
			if (g.transform.parent == null) Show(g, "");
		Console.WriteLine("ads " + (AdMobUnityPlugin.shown ? "shown" : "hidden"));
	}

	static void Show(GameObject g, string indent) {
		if (!g.activeSelf) return;
		var turned = g.transform.localEulerAngles;
		Console.WriteLine(indent + g.name + " " + g.transform.position
			+ (turned.magnitude > 0.01f ? " turned " + turned : "")
			+ (g.particleEmitter != null ? " emit " + g.particleEmitter.emit : "")
			+ (g.renderer != null ? " texture " + g.renderer.material.mainTexture?.name : ""));
		foreach (Transform child in g.transform) Show(child.gameObject, indent + "  ");
	}
}
