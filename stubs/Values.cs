// Stand-in for Unity's engine (namespace UnityEngine), not Unity itself: the value types and math,
// with only the members that the scripts in src/ call. System.Numerics does the rotations.
using System;
using NVector3 = System.Numerics.Vector3;
using NQuaternion = System.Numerics.Quaternion;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => MathF.Sqrt(sqrMagnitude);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;

		internal NVector3 N => new NVector3(x, y, z);
	}

	public struct Quaternion {
		NQuaternion q;

		Quaternion(NQuaternion q) {
			this.q = q;
		}

		public static Quaternion identity => new Quaternion(NQuaternion.Identity);

		/// <summary>Degrees, turned about z, then x, then y.</summary>
		public static Quaternion Euler(Vector3 euler) {
			const float rad = MathF.PI / 180;
			return new Quaternion(NQuaternion.CreateFromYawPitchRoll(euler.y * rad, euler.x * rad, euler.z * rad));
		}

		/// <summary>
		/// LookRotation is only this shortest turn from z. Unity's LookRotation also keeps the up
		/// axis toward world up, so the roll about the new forward can differ here.
		/// </summary>
		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) {
			NVector3 a = NVector3.Normalize(fromDirection.N), b = NVector3.Normalize(toDirection.N);
			float dot = NVector3.Dot(a, b);
			if (dot < -0.9999f) {
				NVector3 axis = NVector3.Cross(a, MathF.Abs(a.X) < 0.9f ? NVector3.UnitX : NVector3.UnitY);
				return new Quaternion(NQuaternion.CreateFromAxisAngle(NVector3.Normalize(axis), MathF.PI));
			}
			return new Quaternion(NQuaternion.Normalize(new NQuaternion(NVector3.Cross(a, b), 1 + dot)));
		}

		/// <summary>Turns forward (z) onto the direction.</summary>
		public static Quaternion LookRotation(Vector3 forward) => FromToRotation(Vector3.forward, forward);

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(NQuaternion.Slerp(a.q, b.q, Mathf.Clamp01(t)));

		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta) {
			float angle = 2 * MathF.Acos(MathF.Min(MathF.Abs(NQuaternion.Dot(from.q, to.q)), 1)) * 180 / MathF.PI;
			return angle < 1e-3f ? to : new Quaternion(NQuaternion.Slerp(from.q, to.q, MathF.Min(1, maxDegreesDelta / angle)));
		}

		internal static Quaternion Inverse(Quaternion rotation) => new Quaternion(NQuaternion.Inverse(rotation.q));

		public static Quaternion operator *(Quaternion lhs, Quaternion rhs) => new Quaternion(lhs.q * rhs.q);

		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			NVector3 v = NVector3.Transform(point.N, rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);
		public static Color red => new Color(1, 0, 0, 1);
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
	}

	public static class Random {
		static System.Random generator = new System.Random();

		/// <summary>
		/// NextDouble stays below 1, so this stub never returns max, whereas Unity's float Range
		/// can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}
}
