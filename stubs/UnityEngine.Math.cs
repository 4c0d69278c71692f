// A plain stand-in for the maths of Unity that the scripts call: not Unity.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 up => new Vector3(0, 1, 0);
    public float magnitude => (float)Math.Sqrt(Dot(this, this));
    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;

    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

    public static Color black => new Color(0, 0, 0);
    public static Color white => new Color(1, 1, 1);
    public static Color green => new Color(0, 1, 0);
}

public static class Mathf
{
    public const float PI = (float)Math.PI;

    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static float Clamp01(float value) => Clamp(value, 0, 1);

    /// <summary>2-D gradient noise in about 0..1: hashed unit gradients at the lattice points, smoothly blended.</summary>
    public static float PerlinNoise(float x, float y)
    {
        int ix = (int)Math.Floor(x), iy = (int)Math.Floor(y);
        float fx = x - ix, fy = y - iy;
        Func<int, int, float> dot = (dx, dy) =>
        {
            int h = (ix + dx) * 374761393 + (iy + dy) * 668265263;
            double angle = ((h ^ (h >> 13)) * 1274126177 & 1023) * Math.PI / 512;
            return (float)(Math.Cos(angle) * (fx - dx) + Math.Sin(angle) * (fy - dy));
        };
        Func<float, float, float, float> blend = (a, b, t) => a + (b - a) * t * t * t * (t * (t * 6 - 15) + 10);
        // This stub clamps the result to 0 to 1, unlike Unity, whose noise may fall slightly
        // outside that range.
        return Clamp01(0.5f + 0.7f * blend(blend(dot(0, 0), dot(1, 0), fx), blend(dot(0, 1), dot(1, 1), fx), fy));
    }
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    /// <summary>
    /// NextDouble stays below 1, so this stub never returns maxInclusive, unlike Unity, which can
    /// return the maximum.
    /// </summary>
    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);

    public static Vector3 onUnitSphere
    {
        get
        {
            float z = Range(-1f, 1f), angle = Range(0, 2 * Mathf.PI), r = (float)Math.Sqrt(1 - z * z);
            return new Vector3(r * (float)Math.Cos(angle), r * (float)Math.Sin(angle), z);
        }
    }
}
