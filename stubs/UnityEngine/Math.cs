// Stand-in for Unity's UnityEngine math types (Vector2, Vector3, Quaternion, Color, Rect, Mathf, Random):
// only what the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 up { get { return new Vector2 (0, 1); } }
		public static Vector2 right { get { return new Vector2 (1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 1E-05f ? this / m : new Vector2 (0, 0); } }

		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static float Magnitude (Vector3 v) { return v.magnitude; }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float dist = d.magnitude;
			if (dist <= maxDistanceDelta || dist == 0) return target;
			return current + d * (maxDistanceDelta / dist);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static bool operator == (Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode (); }
		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion Euler (float x, float y, float z)
		{
			double r = Math.PI / 360;
			double cx = Math.Cos (x * r), sx = Math.Sin (x * r), cy = Math.Cos (y * r), sy = Math.Sin (y * r), cz = Math.Cos (z * r), sz = Math.Sin (z * r);
			return new Quaternion ((float)(sx * cy * cz + cx * sy * sz), (float)(cx * sy * cz - sx * cy * sz),
				(float)(cx * cy * sz - sx * sy * cz), (float)(cx * cy * cz + sx * sy * sz));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }

		public static Color Lerp (Color a, Color b, float t)
		{
			t = Mathf.Clamp01 (t);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public override string ToString () { return string.Format ("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Abs (float f) { return Math.Abs (f); }
		internal static float Clamp01 (float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }

		public static float PingPong (float t, float length)
		{
			// Differs from Unity for negative t, because C#'s % keeps the sign. With t = −1 and
			// length = 2, m is −1 and the result is −1, whereas Unity first wraps t into 0 to
			// 2·length and returns 1.
			float m = t % (2 * length);
			return length - Math.Abs (m - length);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		// as in Unity, the int form leaves out max
		public static int Range (int min, int max) { return max <= min ? min : generator.Next (min, max); }
	}
}
