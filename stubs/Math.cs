// A stand-in for the Unity engine, not the engine: its vector maths, with the engine's conventions
// (left-handed, y up, a positive turn about y takes +z toward +x).
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 back => new Vector3(0, 0, -1);
        public float magnitude => System.MathF.Sqrt(Dot(this, this));
        public Vector3 normalized => this * (1 / magnitude);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    /// <summary>A rotation, held here as the three axes it turns x, y and z into.</summary>
    public struct Quaternion
    {
        Vector3 right;
        Vector3 up;
        Vector3 forward;

        Quaternion(Vector3 right, Vector3 up, Vector3 forward)
        {
            this.right = right;
            this.up = up;
            this.forward = forward;
        }

        public static Quaternion identity => new Quaternion(new Vector3(1, 0, 0), Vector3.up, new Vector3(0, 0, 1));

        public static Vector3 operator *(Quaternion rotation, Vector3 point) =>
            rotation.right * point.x + rotation.up * point.y + rotation.forward * point.z;

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs) =>
            new Quaternion(lhs * rhs.right, lhs * rhs.up, lhs * rhs.forward);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float Radians = angle * System.MathF.PI / 180, Cos = System.MathF.Cos(Radians), Sin = System.MathF.Sin(Radians);
            Vector3 Turn(Vector3 v) => v * Cos + Vector3.Cross(axis, v) * Sin + axis * (Vector3.Dot(axis, v) * (1 - Cos));
            return new Quaternion(Turn(identity.right), Turn(identity.up), Turn(identity.forward));
        }

        /// <summary>Turns about z, then x, then y, in degrees.</summary>
        public static Quaternion Euler(Vector3 euler) =>
            AngleAxis(euler.y, identity.up) * AngleAxis(euler.x, identity.right) * AngleAxis(euler.z, identity.forward);

        /// <summary>The rotation whose forward is along forward and whose up is as near upwards as it can be.</summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 Forward = forward.normalized;
            Vector3 Right = Vector3.Cross(upwards, Forward).normalized;
            return new Quaternion(Right, Vector3.Cross(Forward, Right), Forward);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.MathF.Abs(f);
        public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>From minInclusive up to maxExclusive, which is left out.</summary>
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }
}
