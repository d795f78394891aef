// Stand-in for the Unity engine: vectors, rotations and math helpers, not the engine itself.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new(0, 0, 0);
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 down => new(0, -1, 0);
        public static Vector3 right => new(1, 0, 0);
        public static Vector3 forward => new(0, 0, 1);

        public float magnitude => ToNumerics().Length();
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        internal N.Vector3 ToNumerics() => new(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    /// <summary>Unity's rotations (degrees, left-handed, y up) on System.Numerics quaternions.</summary>
    public struct Quaternion
    {
        internal N.Quaternion q;
        Quaternion(N.Quaternion q) => this.q = q;

        public static Quaternion identity => new(N.Quaternion.Identity);
        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.ToNumerics()), angle * Mathf.Deg2Rad));

        /// <summary>Rotates about z, then x, then y, as Unity does.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            return Euler(-Mathf.Asin(f.y) * Mathf.Rad2Deg, Mathf.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp01(t)));
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp01(t)));
        public static float Angle(Quaternion a, Quaternion b) =>
            Mathf.Acos(Mathf.Min(Mathf.Abs(N.Quaternion.Dot(a.q, b.q)), 1f)) * 2f * Mathf.Rad2Deg;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
        public static Vector3 operator *(Quaternion r, Vector3 v) => Vector3.From(N.Vector3.Transform(v.ToNumerics(), r.q));
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(System.Math.PI / 180);
        public const float Rad2Deg = (float)(180 / System.Math.PI);
        public static float Log10(float f) => (float)System.Math.Log10(f);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => Clamp(v, 0, 1);
        public static float Abs(float v) => System.Math.Abs(v);
        public static float Min(float a, float b) => System.Math.Min(a, b);
        public static float Asin(float v) => (float)System.Math.Asin(v);
        public static float Acos(float v) => (float)System.Math.Acos(v);
        public static float Atan2(float y, float x) => (float)System.Math.Atan2(y, x);
    }

    public static class Random
    {
        static readonly System.Random source = new();
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Ray
    {
        public Vector3 origin { get; }
        public Vector3 direction { get; }
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new() { value = value };
    }
}
