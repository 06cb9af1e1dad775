// A plain stand-in for the Unity engine (UnityEngine), which can't be had here: the vector, quaternion,
// rect and ray types and the math helpers that the game's scripts call. System.Numerics does the math.
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	/// <summary>
	/// Vector2 defines no operators here, so scripts that add, scale or compare 2D vectors as in
	/// Unity do not compile against this stub.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 V => new N.Vector3(x, y, z);

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public float magnitude => V.Length();
		public Vector3 normalized => magnitude > 1e-5f ? new Vector3(N.Vector3.Normalize(V)) : zero;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.V + b.V);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.V - b.V);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.V * f);
		public static Vector3 operator *(float f, Vector3 a) => a * f;

		public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal Quaternion(N.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }
		internal N.Quaternion Q => new N.Quaternion(x, y, z, w);

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion Inverse(Quaternion q) => new Quaternion(N.Quaternion.Inverse(q.Q));

		/// <summary>The angles that Euler turns back into this rotation, each in [0, 360).</summary>
		public Vector3 eulerAngles => new Vector3(
			Degrees(System.MathF.Asin(Mathf.Clamp(-2 * (y * z - w * x), -1, 1))),
			Degrees(System.MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees(System.MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		static float Degrees(float radians) {
			float d = radians * Mathf.Rad2Deg % 360;
			return d < 0 ? d + 360 : d;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Q * b.Q);
		public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(N.Vector3.Transform(v.V, q.Q));
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public enum Space { World, Self }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Mathf {
		public const float Deg2Rad = System.MathF.PI / 180, Rad2Deg = 180 / System.MathF.PI;
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random {
		static readonly System.Random source = new System.Random();
		/// <summary>min ≤ r &lt; max; min when max is not above it.</summary>
		public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);
	}
}
