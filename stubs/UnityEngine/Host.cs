// A plain stand-in for the Unity engine (UnityEngine), which can't be had here: the host's part, which
// Unity itself would do. It holds the running scene, runs the frame loop, takes the input for the frame,
// sends the mouse events and keeps what the GUI drew.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		/// <summary>The builder of each level, run by Application.LoadLevel.</summary>
		public static readonly Dictionary<int, System.Action> scenes = new Dictionary<int, System.Action>();
		/// <summary>Every object of the running scene, children too; a prefab is not among them.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>What the GUI drew in the last frame: kind (label, button, texture), Rect, text or texture name.</summary>
		public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();
		public static string prefsPath = "PlayerPrefs.txt";
		public static bool quit;

		public static Vector3 mousePosition;
		public static bool mouseHeld, mouseDown, mouseUp;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];

		internal static int level = -1;
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, float until)> routines = new List<(MonoBehaviour, IEnumerator, int, float)>();
		static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();
		static GameObject hover, pressed;
		static int frame;

		/// <summary>Takes the object and its children out of the running scene, as a prefab.</summary>
		public static void MakePrefab(GameObject prefab) {
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform) MakePrefab(child.gameObject);
		}

		/// <summary>Every object of the scene goes and the builder of the level runs.</summary>
		public static void Load(int index) {
			Clear();
			scenes[index]();
		}

		static void Clear() {
			foreach (var g in objects) g.destroyed = true;
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			hover = pressed = null;
			level = -1;
		}

		/// <summary>Back to the first frame, with no scene, no input and the preferences read anew.</summary>
		public static void Reset() {
			Clear();
			Time.time = 0;
			Time.timeScale = 1;
			quit = mouseHeld = mouseDown = mouseUp = false;
			axes.Clear();
			touches = new Touch[0];
			PlayerPrefs.Forget();
		}

		/// <summary>The left button goes down at the screen point for one frame, then up for one frame.</summary>
		public static void Click(Vector3 screenPoint) {
			mousePosition = new Vector3(screenPoint.x, screenPoint.y, 0);
			mouseHeld = mouseDown = true;
			Frame();
			mouseHeld = mouseDown = false;
			mouseUp = true;
			Frame();
			mouseUp = false;
		}

		public static void Frame() {
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			MouseEvents();
			var behaviours = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours)
				if (!b.started && Runs(b)) {
					b.started = true;
					Send(b, "Start");
				}
			foreach (var b in behaviours) if (b.started && Runs(b)) Send(b, "Update");
			foreach (var r in routines.ToList()) {
				if (!r.owner) routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.until && r.owner.gameObject.activeInHierarchy) {
					routines.Remove(r);
					Resume(r.owner, r.routine);
				}
			}
			foreach (var b in behaviours) if (b.started && Runs(b)) Send(b, "LateUpdate");
			drawn.Clear();
			foreach (var b in behaviours) if (b.started && Runs(b)) Send(b, "OnGUI");
			foreach (var o in doomed) Remove(o);
			doomed.Clear();
			if (level >= 0) Load(level);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Resume(owner, routine);

		/// <summary>Runs the routine to its next yield: a WaitForSeconds resumes it once Time.time
		/// has moved on so far, anything else in the next frame.</summary>
		static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				routines.Add((owner, routine, frame, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}

		static bool Runs(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

		/// <summary>The object under the pointer, as a ray from the main camera finds it, gets
		/// OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseDown; the one that got the down gets OnMouseUp.</summary>
		static void MouseEvents() {
			var camera = Camera.main;
			var over = camera == null ? null : Physics.Nearest(camera.ScreenPointToRay(mousePosition), float.PositiveInfinity, out _);
			if (hover != over) {
				if (hover) SendAll(hover, "OnMouseExit");
				if (over) SendAll(over, "OnMouseEnter");
				hover = over;
			}
			if (over) SendAll(over, "OnMouseOver");
			if (mouseDown && over) SendAll(pressed = over, "OnMouseDown");
			if (mouseUp && pressed) SendAll(pressed, "OnMouseUp");
			if (mouseUp) pressed = null;
		}

		static void SendAll(GameObject g, string message) {
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
				if (b.enabled) Send(b, message);
		}

		/// <summary>Calls the message method of that name, private ones too, where the script has one.</summary>
		static void Send(MonoBehaviour b, string message) {
			var key = (b.GetType(), message);
			if (!messages.TryGetValue(key, out var method)) {
				for (var t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
				messages[key] = method;
			}
			method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		static void Remove(Object o) {
			o.destroyed = true;
			if (o is Component c) c.gameObject.components.Remove(c);
			if (!(o is GameObject g)) return;
			foreach (Transform child in g.transform) Remove(child.gameObject);
			g.transform.parent?.children.Remove(g.transform);
			foreach (var component in g.components) component.destroyed = true;
			objects.Remove(g);
		}
	}
}
