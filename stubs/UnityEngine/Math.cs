// Plain stand-in of the Unity engine's value types (not the engine): vectors, rectangles,
// colours, Mathf and Random, with only the members the game's scripts and the start call.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>
	/// No == is defined here, whereas Unity's Vector3 == allows tiny differences.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// Only vector times float is defined, while Unity also defines float times vector.
		/// </summary>
		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 center { get { return new Vector2 (x + width / 2, y + height / 2); } }

		public bool Overlaps (Rect other)
		{
			return other.x + other.width > x && other.x < x + width && other.y + other.height > y && other.y < y + height;
		}

		public static bool operator == (Rect a, Rect b)
		{
			return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		}

		public static bool operator != (Rect a, Rect b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Rect && this == (Rect)other;
		}

		public override int GetHashCode ()
		{
			return (x, y, width, height).GetHashCode ();
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c)
		{
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public static class Mathf
	{
		public static float Abs (float f)
		{
			return System.Math.Abs (f);
		}

		public static int CeilToInt (float f)
		{
			return (int)System.Math.Ceiling (f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		// The upper bound is exclusive.
		public static int Range (int min, int max)
		{
			return max <= min ? min : random.Next (min, max);
		}

		// Both bounds are inclusive.
		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}
}
