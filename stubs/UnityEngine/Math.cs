// Stand-in for the Unity engine, written from the scripts' calls: vectors, rotations, Mathf and a seeded Random.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized { get { float length = magnitude; return length > 1e-5f ? this / length : new Vector3(0, 0, 0); } }

		public void Normalize () {
			this = normalized;
		}

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			return toTarget.magnitude <= maxDistanceDelta ? target : current + toTarget.normalized * maxDistanceDelta;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float half = angle * Mathf.Deg2Rad / 2;
			Vector3 v = axis.normalized * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		// Unity's order: z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion LookRotation (Vector3 forward) {
			// A zero vector gives the identity with no log message, unlike Unity, which also logs
			// that the viewing vector is zero.
			if (forward.magnitude < 1e-5f)
				return identity;
			Vector3 f = forward.normalized;
			return Euler(-(float)Math.Asin(f.y) * Mathf.Rad2Deg, (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		static float Dot (Quaternion a, Quaternion b) {
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		}

		public static float Angle (Quaternion a, Quaternion b) {
			float dot = Math.Min(Math.Abs(Dot(a, b)), 1);
			return dot > 0.999999f ? 0 : (float)Math.Acos(dot) * 2 * Mathf.Rad2Deg;
		}

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta) {
			float angle = Angle(from, to);
			if (angle == 0)
				return to;
			float t = Math.Min(1, maxDegreesDelta / angle);
			float dot = Dot(from, to);
			if (dot < 0)
				to = new Quaternion(-to.x, -to.y, -to.z, -to.w);
			float theta = angle * Mathf.Deg2Rad / 2;
			float a = (float)(Math.Sin((1 - t) * theta) / Math.Sin(theta)), b = (float)(Math.Sin(t * theta) / Math.Sin(theta));
			return new Quaternion(a * from.x + b * to.x, a * from.y + b * to.y, a * from.z + b * to.z, a * from.w + b * to.w);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public static class Mathf {

		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Clamp (float value, float min, float max) {
			return Math.Max(min, Math.Min(max, value));
		}

		public static int RoundToInt (float f) {
			return (int)Math.Round(f);
		}
	}

	public static class Random {

		/// <summary>
		/// Starts from a fixed seed, so every run repeats, unlike Unity, which picks a different
		/// seed at each start.
		/// </summary>
		static System.Random generator = new System.Random(0);

		public static void InitState (int seed) {
			generator = new System.Random(seed);
		}

		public static int Range (int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}

		public static float Range (float min, float max) {
			return min + generator.Next(1 << 24) / (float)((1 << 24) - 1) * (max - min);
		}

		public static Vector3 insideUnitSphere {
			get {
				Vector3 point;
				do point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (point.magnitude > 1);
				return point;
			}
		}
	}
}
