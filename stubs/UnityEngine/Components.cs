// A plain stand-in for the Unity engine (UnityEngine), which can't be had here: the components, assets and
// attributes that the game's scripts use, each with only the members that they call.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>A perspective camera at its transform: 60° vertical field of view on the whole screen.</summary>
	public class Camera : Behaviour {
		static readonly float tan = System.MathF.Tan(30 * Mathf.Deg2Rad);
		static float aspect => (float) Screen.width / Screen.height;

		/// <summary>The first enabled camera of the running scene.</summary>
		public static Camera main {
			get {
				foreach (var g in Host.objects) {
					var c = g.camera;
					if (c != null && c.enabled && g.activeInHierarchy) return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position,
			transform.rotation * new Vector3((2 * p.x / Screen.width - 1) * tan * aspect, (2 * p.y / Screen.height - 1) * tan, 1));

		public Vector3 WorldToScreenPoint(Vector3 p) {
			var v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((v.x / v.z / (tan * aspect) + 1) * Screen.width / 2, (v.y / v.z / tan + 1) * Screen.height / 2, v.z);
		}
	}

	/// <summary>Any state name gives its state; a clip plays for 1 s / speed.</summary>
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		float end = -1;

		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out var state)) states[name] = state = new AnimationState();
				return state;
			}
		}

		public void Play(string name) {
			playing = name;
			end = Time.time + 1 / this[name].speed;
		}

		public bool isPlaying => Time.time < end;
		public bool IsPlaying(string name) => isPlaying && playing == name;
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		public Texture mainTexture;
	}

	public class Rigidbody : Component {
		public bool freezeRotation;
	}

	public class ParticleEmitter : Component {
		public bool emit;
	}

	public class AudioSource : Behaviour {
		public int plays;
		public void Play() => plays++;
	}

	public class CharacterController : Component {
		public void Move(Vector3 motion) => transform.position += motion;
	}

	/// <summary>An axis-aligned box of this size around the object's position; rays and the mouse hit it.</summary>
	public class BoxCollider : Component {
		public Vector3 size;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class GUIStyle {
		public int fontSize;
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class AddComponentMenu : System.Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
