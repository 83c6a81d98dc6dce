// Stand-in of the Unity engine (UnityEngine): vectors, rotations, colours, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new(0, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public void Normalize() => this = normalized;
		public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
		public static Vector2 operator *(float d, Vector2 a) => a * d;
		public static Vector2 operator /(Vector2 a, float d) => new(a.x / d, a.y / d);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
		public override string ToString() => $"({x:F2}, {y:F2})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new(0, 0, 0);
		public static Vector3 forward => new(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => new() { w = 1 };

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * Mathf.PI / 360, s = MathF.Sin(half);
			return new() { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = MathF.Cos(half) };
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	}

	public static class Random
	{
		static System.Random rng = new();
		public static void InitState(int seed) => rng = new System.Random(seed);
		/// <summary>
		/// NextDouble stays below 1, so value never reaches 1 and the float Range never returns max
		/// here, while Unity's value can be 1.
		/// </summary>
		public static float value => (float)rng.NextDouble();
		/// <summary>The int form excludes max, the float form includes it.</summary>
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
		public static float Range(float min, float max) => min + value * (max - min);
	}
}
