// Stand-in for the Unity engine, not the engine: vectors, bounds, colours and numeric helpers.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0f, 0f);
        public static Vector2 one => new Vector2(1f, 1f);
        public static Vector2 right => new Vector2(1f, 0f);

        public float magnitude => (float)Math.Sqrt(x * x + y * y);

        public static float Dot(Vector2 a, Vector2 b)
        {
            return a.x * b.x + a.y * b.y;
        }

        // Shortens the vector to maxLength when it is longer.
        public static Vector2 ClampMagnitude(Vector2 vector, float maxLength)
        {
            return vector.magnitude > maxLength ? vector * (maxLength / vector.magnitude) : vector;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator *(float d, Vector2 a) => a * d;

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
    }

    public struct Vector4
    {
        public float x, y, z, w;
    }

    public struct Bounds
    {
        Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min => new Vector3(center.x - size.x / 2f, center.y - size.y / 2f, center.z - size.z / 2f);
        public Vector3 max => new Vector3(center.x + size.x / 2f, center.y + size.y / 2f, center.z + size.z / 2f);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        /// <summary>
        /// Values under 1 in size are compared with a fixed tolerance of 1e-6 here, unlike Unity,
        /// where the tolerance shrinks with the values down to a tiny floor.
        /// </summary>
        public static bool Approximately(float a, float b) => Math.Abs(a - b) <= 1e-6f * Math.Max(1f, Math.Max(Math.Abs(a), Math.Abs(b)));
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0f, 1f);
        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // The upper bound is left out.
        public static int Range(int min, int max) => generator.Next(min, max);

        /// <summary>
        /// The maximum is never returned here, unlike Unity, whose float Range includes both
        /// bounds.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }
}
