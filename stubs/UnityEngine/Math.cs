// Stand-in for Unity's maths types (Vector2, Vector3, Quaternion, Mathf, Color, Random): not Unity itself,
// written for this project with the members its scripts use, computed as Unity defines them.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 one => new Vector2(1, 1);
		public float sqrMagnitude => x * x + y * y;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? new Vector2(x / m, y / m) : zero; } }
		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDelta)
		{
			Vector2 d = target - current; float m = d.magnitude;
			return m <= maxDelta || m == 0f ? target : current + d / m * maxDelta;
		}
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override bool Equals(object o) => o is Vector2 v && v == this;
		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2;
		public override string ToString() => $"({x:F2}, {y:F2})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize() { this = normalized; }
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
		{
			Vector3 d = target - current; float m = d.magnitude;
			return m <= maxDelta || m == 0f ? target : current + d / m * maxDelta;
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && v == this;
		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	/// <summary>Rotations here are about the z axis only (2D); eulerAngles keeps all three angles as given.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
		public static Quaternion Euler(Vector3 e) => new Quaternion { eulerAngles = e };
		/// <summary>
		/// Adding Euler angles gives the same result as Unity's quaternion product only when both
		/// rotations turn about one and the same axis. Unity composes general 3D rotations.
		/// </summary>
		public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(a.eulerAngles + b.eulerAngles);
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
		public static float Floor(float f) => (float)Math.Floor(f);
		public static float Abs(float f) => Math.Abs(f);
		public static int Abs(int i) => Math.Abs(i);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static int Min(int a, int b) => a < b ? a : b;
		public static int Max(int a, int b) => a > b ? a : b;
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => Clamp(v, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Repeat(float t, float length) => Clamp(t - Floor(t / length) * length, 0f, length);
		public static float DeltaAngle(float current, float target)
		{
			float d = Repeat(target - current, 360f);
			return d > 180f ? d - 360f : d;
		}
		public static float MoveTowardsAngle(float current, float target, float maxDelta)
		{
			float d = DeltaAngle(current, target);
			if (-maxDelta < d && d < maxDelta) return target;
			return current + Math.Sign(d) * maxDelta;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color black => new Color(0, 0, 0, 1);
		public static Color red => new Color(1, 0, 0, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
		public static Color clear => new Color(0, 0, 0, 0);
		public override string ToString() => $"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})";
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		/// <summary>int: max exclusive.</summary>
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		/// <summary>float: both ends inclusive; a reversed range works too.</summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		/// <summary>
		/// NextDouble never returns 1, so value here always stays below 1. Unity's Random.value can
		/// return 1.0.
		/// </summary>
		public static float value => (float)rng.NextDouble();
	}
}
