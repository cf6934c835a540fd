// A stand-in for the Unity engine, not Unity: math, input, time and the plain components.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		// A negative maxDistanceDelta moves away from target.
		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) {
			Vector2 gap = new Vector2 (target.x - current.x, target.y - current.y);
			float distance = (float)Math.Sqrt (gap.x * gap.x + gap.y * gap.y);
			if (distance == 0 || distance <= maxDistanceDelta)
				return target;
			return current + gap * (maxDistanceDelta / distance);
		}

		public override string ToString () { return $"({x:0.###}, {y:0.###})"; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static float Distance (Vector3 a, Vector3 b) {
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp (t, 0, 1);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString () { return $"({x:0.###}, {y:0.###}, {z:0.###})"; }
	}

	/// <summary>
	/// Rotations as Unity orders Euler angles: z first, then x, then y.
	/// </summary>
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion Euler (float x, float y, float z) {
			double h = Math.PI / 360;
			double cx = Math.Cos (x * h), sx = Math.Sin (x * h), cy = Math.Cos (y * h), sy = Math.Sin (y * h), cz = Math.Cos (z * h), sz = Math.Sin (z * h);
			return new Quaternion ((float)(sx * cy * cz + cx * sy * sz), (float)(cx * sy * cz - sx * cy * sz),
				(float)(cx * cy * sz - sx * sy * cz), (float)(cx * cy * cz + sx * sy * sz));
		}

		public static Quaternion Euler (Vector3 euler) {
			return Euler (euler.x, euler.y, euler.z);
		}

		// Each angle in degrees, from 0 up to 360.
		public Vector3 eulerAngles {
			get {
				double n = Math.Sqrt (x * x + y * y + z * z + w * w), qx = x / n, qy = y / n, qz = z / n, qw = w / n;
				double ax = Math.Asin (Math.Clamp (2 * (qw * qx - qy * qz), -1, 1));
				double ay = Math.Atan2 (2 * (qx * qz + qw * qy), 1 - 2 * (qx * qx + qy * qy));
				double az = Math.Atan2 (2 * (qx * qy + qw * qz), 1 - 2 * (qx * qx + qz * qz));
				Func<double, float> degrees = a => (float)((a * 180 / Math.PI % 360 + 360) % 360);
				return new Vector3 (degrees (ax), degrees (ay), degrees (az));
			}
		}

		/// <summary>
		/// Prints Euler angles in this stub; Unity prints the four components.
		/// </summary>
		public override string ToString () { return eulerAngles.ToString (); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () { return $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})"; }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Clamp (float value, float min, float max) { return Math.Clamp (value, min, max); }
	}

	public static class Random {
		static System.Random draw = new System.Random ();

		public static void InitState (int seed) { draw = new System.Random (seed); }
		public static int Range (int min, int max) { return draw.Next (min, max); }
		public static float Range (float min, float max) { return min + draw.Next (0x1000001) / (float)0x1000000 * (max - min); }
	}

	public static class Time {
		/// <summary>
		/// A fixed 0.02 seconds every frame, unlike Unity, where it is the measured length of the
		/// last frame; so 50 frames here are exactly one second.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Screen {
		/// <summary>
		/// Always 600 in this stub, unlike Unity, which reports the current screen or window
		/// height.
		/// </summary>
		public static int height { get { return 600; } }
	}

	/// <summary>
	/// Only four keys exist in this stub, unlike Unity's full list, so other key names fail to
	/// parse.
	/// </summary>
	public enum KeyCode { Space, E, W, F }

	/// <summary>
	/// The host sets axes and presses keys; a frame's downs and ups last until its end.
	/// </summary>
	public static class Input {
		static Dictionary<string, float> axes = new Dictionary<string, float> ();
		static HashSet<KeyCode> downs = new HashSet<KeyCode> (), ups = new HashSet<KeyCode> ();

		public static float GetAxis (string axisName) { return axes.GetValueOrDefault (axisName); }
		public static bool GetKeyDown (KeyCode key) { return downs.Contains (key); }
		public static bool GetKeyDown (string name) { return GetKeyDown (Enum.Parse<KeyCode> (name, true)); }
		public static bool GetKeyUp (KeyCode key) { return ups.Contains (key); }
		public static void SetAxis (string axisName, float value) { axes[axisName] = value; }
		public static void Press (KeyCode key) { downs.Add (key); }
		public static void Release (KeyCode key) { ups.Add (key); }

		internal static void Clear () {
			downs.Clear ();
			ups.Clear ();
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;

		// Mass 1: the force acts for one frame.
		public void AddForce (Vector2 force) { velocity += force * Time.deltaTime; }
	}

	public class Animator : Component {
		Dictionary<string, float> floats = new Dictionary<string, float> ();
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetFloat (string name, float value) { floats[name] = value; }
		public void SetBool (string name, bool value) { bools[name] = value; }
		public float GetFloat (string name) { return floats.GetValueOrDefault (name); }
		public bool GetBool (string name) { return bools.GetValueOrDefault (name); }
	}

	/// <summary>
	/// No physics runs in this stub: contacts and triggers arrive only through explicit SendMessage
	/// calls, whereas Unity sends them from its physics step.
	/// </summary>
	public class Collider2D : Component { }

	public class Collision2D {
		public GameObject gameObject;
	}

	public static class Physics2D {
		static HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)> ();

		public static void IgnoreCollision (Collider2D a, Collider2D b) {
			ignored.Add ((a, b));
			ignored.Add ((b, a));
		}

		public static bool GetIgnoreCollision (Collider2D a, Collider2D b) { return ignored.Contains ((a, b)); }
	}

	public class Camera : Component {
		public float orthographicSize;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
		public bool enabled = true;
	}

	// Blank placeholder art: a sprite is only its name.
	public class Sprite : Object { }
}
