// A plain stand-in for the Unity engine (UnityEngine), which can't be had here: objects, game objects,
// components, behaviours and transforms, with the Unity 4 shortcuts that the game's scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Gone(o);

		internal Object Copy() => (Object) MemberwiseClone();

		/// <summary>The object goes at the end of the frame.</summary>
		public static void Destroy(Object o) => Host.doomed.Add(o);

		/// <summary>Clones a game object with its children and components; references inside the
		/// original's hierarchy point at the clone's counterparts.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			// Only a game object can be cloned here: any other original throws an
			// InvalidCastException, unlike Unity, which also takes a component, clones its whole
			// game object and returns the copied component.
			var clone = ((GameObject) original).Clone(map, null);
			foreach (var copy in map.Values)
				for (var t = copy.GetType(); t != null; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(copy) is Object o && map.TryGetValue(o, out var counterpart))
							f.SetValue(copy, counterpart);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public Transform transform { get; private set; }

		/// <summary>A new object joins the running scene.</summary>
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (var c in components)
				if (c is T t) return t;
			return null;
		}

		public void SetActive(bool value) => activeSelf = value;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject gameObject => this;
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public Camera camera => GetComponent<Camera>();

		internal GameObject Clone(Dictionary<Object, Object> map, Transform parent) {
			// MemberwiseClone copies every field, private and non-serialized ones too, and
			// Instantiate then remaps them all; Unity copies only serialized fields and leaves the
			// rest at their initial values.
			var g = (GameObject) Copy();
			map[this] = g;
			g.components = new List<Component>();
			foreach (var c in components) {
				var copy = (Component) c.Copy();
				copy.gameObject = g;
				if (copy is MonoBehaviour b) b.started = false;
				g.components.Add(copy);
				map[c] = copy;
			}
			g.transform = (Transform) map[transform];
			g.transform.children = new List<Transform>();
			g.transform.parentTransform = null;
			g.transform.parent = parent;
			Host.objects.Add(g);
			foreach (var child in transform.children)
				child.gameObject.Clone(map, g.transform);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => gameObject.animation;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public ParticleEmitter particleEmitter => gameObject.particleEmitter;
		public Camera camera => gameObject.camera;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
	}

	/// <summary>Position and rotation kept local to the parent; enumerating gives the children.</summary>
	public class Transform : Component, IEnumerable {
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		/// <summary>A new parent keeps the local position, so a new child starts at its parent.</summary>
		public Transform parent {
			get => parentTransform;
			// Unity's parent setter keeps the world position instead, so a new object set under a
			// distant parent stays at the origin in Unity but lands on the parent here.
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.rotation * localPosition + parent.position;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		/// <summary>Kept normalized, as Unity keeps it.</summary>
		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set {
				var q = new Quaternion(System.Numerics.Quaternion.Normalize(value.Q));
				localRotation = parent == null ? q : Quaternion.Inverse(parent.rotation) * q;
			}
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public void LookAt(Transform target) => LookAt(target.position);

		/// <summary>Turns +Z toward the point with the world up; no roll.</summary>
		public void LookAt(Vector3 point) {
			var d = (point - position).normalized;
			if (d.magnitude == 0) return;
			rotation = Quaternion.Euler(System.MathF.Asin(-d.y) * Mathf.Rad2Deg, System.MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public void Rotate(float x, float y, float z) => Rotate(x, y, z, Space.Self);
		public void Rotate(float x, float y, float z, Space relativeTo) =>
			rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(x, y, z) : Quaternion.Euler(x, y, z) * rotation;

		public void Translate(Vector3 translation, Space relativeTo) =>
			position += relativeTo == Space.Self ? rotation * translation : translation;

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}
