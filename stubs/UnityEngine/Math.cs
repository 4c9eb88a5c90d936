// A plain stand-in for the Unity engine, not Unity: math handed to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine;

/// <summary>
/// As a record struct, == compares components exactly, unlike Unity's Vector3 ==, which accepts
/// tiny differences.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => new();
    public static Vector3 up => new(0, 1, 0);
    /// <summary>
    /// A zero vector gives NaN components here, unlike Unity, which returns the zero vector for
    /// very short vectors.
    /// </summary>
    public Vector3 normalized => N.Vector3.Normalize(n);
    internal N.Vector3 n => new(x, y, z);

    public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => a.n + b.n;
    public static Vector3 operator -(Vector3 a, Vector3 b) => a.n - b.n;
    public static Vector3 operator -(Vector3 a) => -a.n;
    public static Vector3 operator *(Vector3 a, float d) => a.n * d;
    public static Vector3 operator /(Vector3 a, float d) => a.n / d;
    public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.n, b.n);
    public static float Dot(Vector3 a, Vector3 b) => N.Vector3.Dot(a.n, b.n);

    public static float SignedAngle(Vector3 from, Vector3 to, Vector3 axis)
    {
        float angle = MathF.Acos(Math.Clamp(Dot(from.normalized, to.normalized), -1, 1)) * 180 / MathF.PI;
        return N.Vector3.Dot(axis.n, N.Vector3.Cross(from.n, to.n)) < 0 ? -angle : angle;
    }

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public record struct Quaternion(N.Quaternion q)
{
    const float radians = MathF.PI / 180;

    public static Quaternion identity => new(N.Quaternion.Identity);

    public static Quaternion Euler(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0, 1)));

    public static Quaternion LookRotation(Vector3 forward)
    {
        Vector3 d = forward.normalized;
        return new(N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.x, d.z), -MathF.Asin(d.y), 0));
    }

    internal static Quaternion Inverse(Quaternion r) => new(N.Quaternion.Inverse(r.q));
    internal static Quaternion AngleAxis(float angle, Vector3 axis) => new(N.Quaternion.CreateFromAxisAngle(axis.n, angle * radians));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
    public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v.n, r.q);
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color white => new(1, 1, 1, 1);
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
}
