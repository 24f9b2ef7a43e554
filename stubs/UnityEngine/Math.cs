// Stand-in for Unity's value types and random numbers, as src/ calls them.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static float Distance (Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		/// <summary>
		/// Up to two decimals with trailing zeros dropped; Unity prints one fixed decimal.
		/// </summary>
		public override string ToString () { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Matrix4x4
	{
		float[] m;  // row-major

		public float this[int row, int column] { get { return m == null ? 0 : m[row * 4 + column]; } }

		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b)
		{
			Matrix4x4 r = new Matrix4x4 { m = new float[16] };
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++) r.m[i * 4 + j] += a[i, k] * b[k, j];
			return r;
		}

		internal static Matrix4x4 TranslateScale (Vector3 t, Vector3 s)
		{
			return new Matrix4x4 { m = new float[] { s.x, 0, 0, t.x, 0, s.y, 0, t.y, 0, 0, s.z, t.z, 0, 0, 0, 1 } };
		}

		internal static Matrix4x4 Perspective (float fov, float aspect, float near, float far)
		{
			float f = 1 / (float)Math.Tan(fov * Math.PI / 360);
			return new Matrix4x4 { m = new float[] { f / aspect, 0, 0, 0, 0, f, 0, 0, 0, 0, (far + near) / (near - far), 2 * far * near / (near - far), 0, 0, -1, 0 } };
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range (int min, int max) { return min < max ? random.Next(min, max) : min; }
	}
}
