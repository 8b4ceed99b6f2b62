// Stand-in for the Unity engine, not its code: the value types and the random numbers that the game's scripts use.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public void Normalize() => this = magnitude > 1e-5f ? this * (1 / magnitude) : default;

        /// <summary>The angle in degrees between two directions.</summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            float lengths = from.magnitude * to.magnitude;
            float cos = lengths > 0 ? (from.x * to.x + from.y * to.y + from.z * to.z) / lengths : 1;
            return MathF.Acos(Math.Clamp(cos, -1, 1)) * 180 / MathF.PI;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;

        public override string ToString() => FormattableString.Invariant($"({x:0.0}, {y:0.0}, {z:0.0})");
    }

    /// <summary>Rotations are not modelled: objects are made unrotated.</summary>
    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new(1, 0, 0);
        public static Color white => new(1, 1, 1);
    }

    /// <summary>A screen rectangle in pixels, origin top-left.</summary>
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public Vector2 center => new(x + width / 2, y + height / 2);

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public static class Random
    {
        static readonly System.Random random = new();

        /// <summary>An int from min to max, max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>
        /// NextDouble stays below 1, so max is not aimed at here, whereas Unity's float Range
        /// treats max as inclusive.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        public static Vector2 insideUnitCircle
        {
            get
            {
                Vector2 point;
                do point = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
                while (point.x * point.x + point.y * point.y > 1);
                return point;
            }
        }
    }
}
