// Stand-in for the Unity engine: vectors, quaternions, colours, rects, bounds, Mathf, Random
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new(0, 0);
	public static Vector2 one => new(1, 1);
	public static Vector2 up => new(0, 1);
	public static Vector2 down => new(0, -1);
	public static Vector2 left => new(-1, 0);
	public static Vector2 right => new(1, 0);
	public float magnitude => MathF.Sqrt(x * x + y * y);
	public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;
	public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
	public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => a + (b - a) * Mathf.Clamp01(t);
	public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
	public static Vector2 operator -(Vector2 a) => new(-a.x, -a.y);
	public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
	public static Vector2 operator *(float d, Vector2 a) => a * d;
	public static Vector2 operator /(Vector2 a, float d) => new(a.x / d, a.y / d);
	public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;
	public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
	public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
	public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
	public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2})");
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x, float y) : this(x, y, 0) { }
	public static Vector3 zero => new(0, 0, 0);
	public static Vector3 one => new(1, 1, 1);
	public static Vector3 up => new(0, 1, 0);
	public static Vector3 down => new(0, -1, 0);
	public static Vector3 left => new(-1, 0, 0);
	public static Vector3 right => new(1, 0, 0);
	public static Vector3 forward => new(0, 0, 1);
	public static Vector3 back => new(0, 0, -1);
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator *(float d, Vector3 a) => a * d;
	public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
	public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new(0, 0, 0, 1);
	public static Quaternion AngleAxis(float angle, Vector3 axis)
	{
		axis = axis.normalized;
		float h = angle * Mathf.Deg2Rad / 2, s = MathF.Sin(h);
		return new(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(h));
	}
	public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
	public static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);
	public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
	{
		t = Mathf.Clamp01(t);
		float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t, u = 1 - t;
		var q = new Quaternion(a.x * u + b.x * s, a.y * u + b.y * s, a.z * u + b.z * s, a.w * u + b.w * s);
		float m = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return m > 0 ? new(q.x / m, q.y / m, q.z / m, q.w / m) : identity;
	}
	public Vector3 eulerAngles
	{
		get
		{
			float sx = Mathf.Clamp(2 * (w * x - y * z), -1, 1);
			bool pole = MathF.Abs(sx) > 0.99999f;
			float ey = pole ? 2 * MathF.Atan2(y, w) : MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
			float ez = pole ? 0 : MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
			static float deg(float r) => ((r * Mathf.Rad2Deg) % 360 + 360) % 360;
			return new(deg(MathF.Asin(sx)), deg(ey), deg(ez));
		}
	}
	public static Quaternion operator *(Quaternion a, Quaternion b) => new(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
		a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
		return new(r.x, r.y, r.z);
	}
}

public struct Color
{
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white => new(1, 1, 1);
	public static Color black => new(0, 0, 0);
	public static Color red => new(1, 0, 0);
	public static Color clear => new(0, 0, 0, 0);
	/// <summary>
	/// Compares each component exactly, unlike Unity, where Color equality goes through Vector4
	/// equality and so tolerates tiny float differences.
	/// </summary>
	public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
	public static bool operator !=(Color x, Color y) => !(x == y);
	public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
}

public struct Color32
{
	public byte r, g, b, a;
	public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static implicit operator Color(Color32 c) => new(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
}

public static class ColorUtility
{
	public static bool TryParseHtmlString(string s, out Color color)
	{
		color = Color.black;
		// This stub reads only '#'-prefixed hex, so a colour name such as "red" fails, while Unity
		// also accepts a set of named colours.
		if (s == null || !s.StartsWith("#")) return false;
		var h = s.Substring(1);
		if (h.Length < 5) h = string.Concat(h.Select(c => new string(c, 2)));
		if ((h.Length != 6 && h.Length != 8) || !uint.TryParse(h, NumberStyles.HexNumber, null, out uint v)) return false;
		if (h.Length == 6) v = v << 8 | 0xff;
		color = new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
		return true;
	}
}

public struct Rect
{
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public struct Bounds
{
	public Vector3 center, size;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	public Vector3 extents { get => size * 0.5f; set => size = value * 2; }
	public Vector3 min => center - extents;
	public Vector3 max => center + extents;
	public void Encapsulate(Vector3 p)
	{
		Vector3 a = min, b = max;
		a = new(Math.Min(a.x, p.x), Math.Min(a.y, p.y), Math.Min(a.z, p.z));
		b = new(Math.Max(b.x, p.x), Math.Max(b.y, p.y), Math.Max(b.z, p.z));
		center = (a + b) * 0.5f;
		size = b - a;
	}
	public void Encapsulate(Bounds o) { Encapsulate(o.min); Encapsulate(o.max); }
}

public static class Mathf
{
	public const float PI = MathF.PI, Infinity = float.PositiveInfinity, Deg2Rad = PI / 180, Rad2Deg = 180 / PI;
	public static float Sin(float f) => MathF.Sin(f);
	public static float Cos(float f) => MathF.Cos(f);
	public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	public static float Sqrt(float f) => MathF.Sqrt(f);
	public static float Pow(float f, float p) => MathF.Pow(f, p);
	public static float Abs(float f) => Math.Abs(f);
	public static int Abs(int i) => Math.Abs(i);
	public static float Max(float a, float b) => a > b ? a : b;
	public static int Max(int a, int b) => a > b ? a : b;
	public static float Min(float a, float b) => a < b ? a : b;
	public static int Min(int a, int b) => a < b ? a : b;
	public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
	public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
	public static float Clamp01(float v) => Clamp(v, 0, 1);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	public static float Round(float f) => MathF.Round(f);
	public static int RoundToInt(float f) => (int)MathF.Round(f);
}

public static class Random
{
	static System.Random rng = new();
	public static int Range(int min, int max) => min >= max ? min : rng.Next(min, max);
	/// <summary>
	/// The maximum is never reached here because NextDouble stays below 1, whereas Unity's float
	/// Random.Range includes max.
	/// </summary>
	public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
	/// <summary>
	/// Never returns 1.0 because System.Random.NextDouble stays below 1, while Unity's Random.value
	/// includes 1.0 in its range.
	/// </summary>
	public static float value => (float)rng.NextDouble();
}
