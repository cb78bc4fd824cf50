// Stand-in for Unity's UnityEngine (not the engine): the value types and maths that the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		// As in Unity, vectors closer than 1e-5 count as equal.
		public static bool operator ==(Vector3 a, Vector3 b) { return Distance(a, b) < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dist = Distance(current, target);
			if (dist <= maxDistanceDelta || dist == 0f)
				return target;
			Vector3 d = target - current;
			float k = maxDistanceDelta / dist;
			return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}
		public override string ToString()
		{
			// This prints up to three decimals with trailing zeros dropped, in the current
			// culture's format; Unity prints a fixed number of decimals.
			return "(" + x.ToString("0.###") + ", " + y.ToString("0.###") + ", " + z.ToString("0.###") + ")";
		}
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static implicit operator Vector4(Color c) { return new Vector4(c.r, c.g, c.b, c.a); }
		public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
	}

	// Only the Euler angles are kept: nothing here composes rotations.
	public struct Quaternion
	{
		Vector3 angles;
		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Mathf.Repeat360(value.x), Mathf.Repeat360(value.y), Mathf.Repeat360(value.z)); }
		}
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return "[" + (int)x + "," + (int)y + " " + (int)width + "x" + (int)height + "]"; }
	}

	public static class Mathf
	{
		public static int Abs(int value) { return Math.Abs(value); }
		internal static float Repeat360(float a)
		{
			a %= 360f;
			return a < 0f ? a + 360f : a;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		// The top is excluded, as in Unity's int overload.
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}
}
