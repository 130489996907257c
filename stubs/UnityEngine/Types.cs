// Stand-in for the Unity engine: the value types and math that the game's scripts use.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one {
			get { return new Vector3 (1, 1, 1); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float f) {
			return new Vector3 (a.x * f, a.y * f, a.z * f);
		}

		public static Vector3 Scale (Vector3 a, Vector3 b) {
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public override string ToString () {
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>
	/// Has no fields here, unlike Unity's Quaternion, which holds x, y, z and w components; the
	/// tests only ever pass a default value.
	/// </summary>
	public struct Quaternion {
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color blue { get { return new Color (0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1); } }

		public override string ToString () {
			return string.Format ("RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		public static float Cos (float f) {
			return (float)Math.Cos (f);
		}

		public static float Abs (float f) {
			return Math.Abs (f);
		}
	}
}
