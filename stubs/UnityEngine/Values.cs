// Stand-in for the Unity engine (not the engine): vectors, rotations, colours, bounds and the
// maths and random helpers that the scripts call.
using System;
using N = System.Numerics;

namespace UnityEngine {
	/// <summary>
	/// There is no == operator here, unlike Unity's Vector3, which compares with a small tolerance.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		internal N.Vector3 n => new N.Vector3(x, y, z);
		internal static Vector3 of(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).n.Length();
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2(0, 1);

		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static float Distance(Vector2 a, Vector2 b) => Vector3.Distance(a, b);
		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) => Vector3.MoveTowards(current, target, maxDistanceDelta);
	}

	public struct Quaternion {
		N.Quaternion q;
		Quaternion(N.Quaternion q) { this.q = q; }
		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

		public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
		internal static Quaternion Inverse(Quaternion r) => new Quaternion(N.Quaternion.Inverse(r.q));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion r, Vector3 v) => Vector3.of(N.Vector3.Transform(v.n, r.q));
	}

	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * (random.Next(0x1000001) / (float)0x1000000);
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	/// <summary>
	/// Holds min and max as plain fields, where Unity's Bounds keeps a centre and extents and
	/// derives min and max from them.
	/// </summary>
	public struct Bounds {
		public Vector3 min, max;
		// The rectangle left..right, bottom..top in the object's own space, carried into the world.
		internal Bounds(Transform t, float left, float bottom, float right, float top) {
			N.Vector3 lo = new N.Vector3(float.MaxValue), hi = new N.Vector3(float.MinValue);
			foreach (Vector3 corner in new[] { new Vector3(left, bottom, 0), new Vector3(left, top, 0), new Vector3(right, bottom, 0), new Vector3(right, top, 0) }) {
				N.Vector3 w = t.world(corner).n;
				lo = N.Vector3.Min(lo, w);
				hi = N.Vector3.Max(hi, w);
			}
			min = Vector3.of(lo);
			max = Vector3.of(hi);
		}
	}
}
