// A plain stand-in for the Unity engine (UnityEngine), which can't be had here: time, screen, input,
// physics rays, immediate-mode GUI, levels and player preferences, as the game's scripts call them.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen {
		public static int width = 800, height = 600, sleepTimeout;
		public static bool showCursor = true;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class SystemInfo {
		/// <summary>This machine's memory in MB.</summary>
		public static int systemMemorySize => (int) (System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
	}

	/// <summary>What the host set for this frame; the mouse position has its origin bottom-left.</summary>
	public static class Input {
		public static Vector3 mousePosition => Host.mousePosition;
		public static bool GetMouseButton(int button) => button == 0 && Host.mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouseDown;
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && Host.mouseDown;
		public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out var value) ? value : 0;
		public static Touch[] touches => Host.touches;
		public static int touchCount => Host.touches.Length;
		public static Touch GetTouch(int index) => Host.touches[index];
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			if (Nearest(ray, maxDistance, out float distance) == null) return false;
			hitInfo.point = ray.origin + ray.direction * distance;
			return true;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) =>
			Raycast(new Ray(start, end - start), out hitInfo, (end - start).magnitude);

		/// <summary>The active object whose box the ray meets first within maxDistance.</summary>
		internal static GameObject Nearest(Ray ray, float maxDistance, out float distance) {
			GameObject nearest = null;
			distance = maxDistance;
			foreach (var g in Host.objects) {
				var box = g.GetComponent<BoxCollider>();
				if (box == null || !g.activeInHierarchy) continue;
				Vector3 o = ray.origin - g.transform.position, d = ray.direction, h = box.size * 0.5f;
				float near = 0, far = distance;
				if (Slab(o.x, d.x, h.x, ref near, ref far) && Slab(o.y, d.y, h.y, ref near, ref far) && Slab(o.z, d.z, h.z, ref near, ref far)) {
					nearest = g;
					distance = near;
				}
			}
			return nearest;
		}

		static bool Slab(float origin, float direction, float half, ref float near, ref float far) {
			if (direction == 0) return origin >= -half && origin <= half;
			float a = (-half - origin) / direction, b = (half - origin) / direction;
			near = System.MathF.Max(near, System.MathF.Min(a, b));
			far = System.MathF.Min(far, System.MathF.Max(a, b));
			return near <= far;
		}
	}

	/// <summary>Records what was drawn this frame; a button is true in the frame in which the left
	/// button goes down inside it. GUI points have their origin top-left.</summary>
	public static class GUI {
		public static void Label(Rect position, string text, GUIStyle style) => Host.drawn.Add(("label", position, text));

		public static bool Button(Rect position, string text) {
			Host.drawn.Add(("button", position, text));
			return Host.mouseDown && position.Contains(new Vector2(Host.mousePosition.x, Screen.height - Host.mousePosition.y));
		}

		public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);

		public static void DrawTexture(Rect position, Texture image) => Host.drawn.Add(("texture", position, image?.name));

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
			DrawTexture(position, image);
	}

	public static class Application {
		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(int index) => Host.level = index;

		/// <summary>Saves the preferences and ends the frame loop.</summary>
		public static void Quit() {
			PlayerPrefs.Save();
			Host.quit = true;
		}
	}

	/// <summary>Strings in memory, read from Host.prefsPath on first use and written back by Save.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string>();
					if (File.Exists(Host.prefsPath))
						foreach (var line in File.ReadAllLines(Host.prefsPath)) {
							var pair = line.Split('\t', 2);
							if (pair.Length == 2) prefs[pair[0]] = pair[1];
						}
				}
				return prefs;
			}
		}

		/// <summary>"" for a key never set, as Unity's.</summary>
		public static string GetString(string key) => Prefs.TryGetValue(key, out var value) ? value : "";
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteAll() => Prefs.Clear();
		public static void Save() => File.WriteAllLines(Host.prefsPath, Prefs.Select(p => p.Key + "\t" + p.Value));
		internal static void Forget() => prefs = null;
	}
}
