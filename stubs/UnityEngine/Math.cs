// Stand-in for the Unity engine (not the engine itself): the value types the game's sources use.
using System;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) { return value < min ? min : (value > max ? max : value); }
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;
		Vector3 euler;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; euler = Vector3.zero; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Rotation by z, then x, then y degrees, as the engine composes Euler angles.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			double hx = x * Math.PI / 360, hy = y * Math.PI / 360, hz = z * Math.PI / 360;
			double cx = Math.Cos(hx), sx = Math.Sin(hx), cy = Math.Cos(hy), sy = Math.Sin(hy), cz = Math.Cos(hz), sz = Math.Sin(hz);
			Quaternion q = new Quaternion(
				(float)(cy * sx * cz + sy * cx * sz),
				(float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz),
				(float)(cy * cx * cz + sy * sx * sz));
			q.euler = new Vector3(x, y, z);
			return q;
		}

		/// <summary>The angles it was last made from.</summary>
		public Vector3 eulerAngles
		{
			// The getter returns the angles last passed to Euler exactly as given, so -90 stays
			// -90, and it returns zero for a quaternion made by the constructor or identity. Unity
			// instead works the angles out from the rotation itself and gives them in the range 0
			// to 360.
			get { return euler; }
			set { this = Euler(value.x, value.y, value.z); }
		}
	}

	[InlineArray(16)]
	internal struct Floats16
	{
		float element;
	}

	public struct Matrix4x4
	{
		Floats16 m;

		public float this[int row, int column]
		{
			get { return m[row * 4 + column]; }
			set { m[row * 4 + column] = value; }
		}

		public static Matrix4x4 identity { get { return Scale(Vector3.one); } }

		public static Matrix4x4 Scale(Vector3 s)
		{
			Matrix4x4 r = new Matrix4x4();
			r[0, 0] = s.x; r[1, 1] = s.y; r[2, 2] = s.z; r[3, 3] = 1;
			return r;
		}

		public static Matrix4x4 TRS(Vector3 t, Quaternion q, Vector3 s)
		{
			Matrix4x4 r = new Matrix4x4();
			float x = q.x, y = q.y, z = q.z, w = q.w;
			float[,] rot = {
				{ 1 - 2 * (y * y + z * z), 2 * (x * y - z * w), 2 * (x * z + y * w) },
				{ 2 * (x * y + z * w), 1 - 2 * (x * x + z * z), 2 * (y * z - x * w) },
				{ 2 * (x * z - y * w), 2 * (y * z + x * w), 1 - 2 * (x * x + y * y) } };
			float[] scale = { s.x, s.y, s.z };
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					r[i, j] = rot[i, j] * scale[j];
			r[0, 3] = t.x; r[1, 3] = t.y; r[2, 3] = t.z; r[3, 3] = 1;
			return r;
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			Matrix4x4 r = new Matrix4x4();
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
				{
					float sum = 0;
					for (int k = 0; k < 4; k++) sum += a[i, k] * b[k, j];
					r[i, j] = sum;
				}
			return r;
		}
	}
}
