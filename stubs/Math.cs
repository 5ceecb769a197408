// A plain stand-in for the game engine's math types: only what the scripts and the host call.
// System.Numerics does the math.
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3 (N.Vector3 v) : this(v.X, v.Y, v.Z) {}
		internal N.Vector3 n => new N.Vector3(x, y, z);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 zero => new Vector3();
		public Vector3 normalized => this == zero ? zero : new Vector3(N.Vector3.Normalize(n));
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.n + b.n);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.n - b.n);
		public static Vector3 operator - (Vector3 a) => new Vector3(-a.n);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3(a.n * f);
		/// <summary>
		/// This compares exactly, while Unity's == counts vectors a tiny distance apart as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) => a.n == b.n;
		public static bool operator != (Vector3 a, Vector3 b) => a.n != b.n;
		public override bool Equals (object o) => o is Vector3 v && v == this;
		public override int GetHashCode () => n.GetHashCode();
		public override string ToString () => string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		public static float Distance (Vector3 a, Vector3 b) => N.Vector3.Distance(a.n, b.n);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => new Vector3(N.Vector3.Lerp(a.n, b.n, Mathf.Clamp01(t)));
	}

	public struct Quaternion {
		internal N.Quaternion q;
		internal Quaternion (N.Quaternion q) { this.q = N.Quaternion.Normalize(q); }
		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		internal Quaternion inverse => new Quaternion(N.Quaternion.Inverse(q));
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator * (Quaternion a, Vector3 v) => new Vector3(N.Vector3.Transform(v.n, a.q));
		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			float r = System.MathF.PI / 180;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r));
		}
		public static Quaternion Euler (Vector3 e) => Euler(e.x, e.y, e.z);
		// The turn that points z along forward, with y as near world up as it can be.
		public static Quaternion LookRotation (Vector3 forward) {
			N.Vector3 z = forward.normalized.n, x = N.Vector3.Cross(N.Vector3.UnitY, z);
			if (x == N.Vector3.Zero)
				return identity;
			x = N.Vector3.Normalize(x);
			N.Vector3 y = N.Vector3.Cross(z, x);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp01(t)));
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green => new Color(0, 1, 0, 1);
		public static Color white => new Color(1, 1, 1, 1);
		public static bool operator == (Color c, Color d) => (c.r, c.g, c.b, c.a) == (d.r, d.g, d.b, d.a);
		public static bool operator != (Color c, Color d) => !(c == d);
		public override bool Equals (object o) => o is Color c && c == this;
		public override int GetHashCode () => (r, g, b, a).GetHashCode();
	}

	public static class Mathf {
		public static float Abs (float f) => System.Math.Abs(f);
		internal static float Clamp01 (float f) => System.Math.Clamp(f, 0, 1);
	}

	public static class Random {
		internal static System.Random random = new System.Random();
		// max is left out.
		public static int Range (int min, int max) => random.Next(min, max);
	}
}
