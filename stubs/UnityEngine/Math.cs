// Stand-in for the Unity engine: its vector, rotation, rectangle and colour types, real math.
namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 zero => default;
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        // Unsigned, in degrees.
        public static float Angle(Vector2 from, Vector2 to)
        {
            float lengths = MathF.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
            return lengths == 0 ? 0 : MathF.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1f, 1f)) * 180 / MathF.PI;
        }
    }

    public record struct Vector3(float x, float y, float z)
    {
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        /// <summary>
        /// Prints every digit, whereas Unity rounds each component to a fixed number of decimals.
        /// </summary>
        public override string ToString() => $"({x}, {y}, {z})";
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var rest = target - current;
            float distance = rest.magnitude;
            return distance <= maxDistanceDelta ? target : current + rest * (maxDistanceDelta / distance);
        }
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        public override string ToString() => $"({x}, {y}, {z}, {w})";

        // Degrees, turned about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            float half = MathF.PI / 360;
            float cx = MathF.Cos(x * half), sx = MathF.Sin(x * half), cy = MathF.Cos(y * half), sy = MathF.Sin(y * half);
            float cz = MathF.Cos(z * half), sz = MathF.Sin(z * half);
            return new Quaternion(sx * cy * cz + cx * sy * sz, cx * sy * cz - sx * cy * sz, cx * cy * sz - sx * sy * cz, cx * cy * cz + sx * sy * sz);
        }

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        /// <summary>
        /// Angles come out from -180 to 180 (x from -90 to 90), not from 0 to 360 as in Unity;
        /// Transform.eulerAngles wraps them into that range.
        /// </summary>
        public Vector3 eulerAngles => new Vector3(
            MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f)),
            MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)),
            MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))) * (180 / MathF.PI);
    }

    public record struct Rect(float x, float y, float width, float height)
    {
        public Vector2 center => new Vector2(x + width / 2, y + height / 2);
        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    // Only the part that GUI drawing uses: turning and moving in the screen plane.
    public struct Matrix4x4
    {
        public float m00, m01, m03, m10, m11, m13;
        public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1 };
        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => new Matrix4x4
        {
            m00 = a.m00 * b.m00 + a.m01 * b.m10, m01 = a.m00 * b.m01 + a.m01 * b.m11, m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m03,
            m10 = a.m10 * b.m00 + a.m11 * b.m10, m11 = a.m10 * b.m01 + a.m11 * b.m11, m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m13
        };
    }

    public static class Mathf
    {
        public static float Abs(float f) => MathF.Abs(f);
        public static int Max(int a, int b) => Math.Max(a, b);
        /// <summary>
        /// The tolerance is never below 1e-6, so values within 1e-6 always match. Unity's floor is
        /// a few times float.Epsilon.
        /// </summary>
        public static bool Approximately(float a, float b) => MathF.Abs(a - b) < 1e-6f * MathF.Max(1, MathF.Max(MathF.Abs(a), MathF.Abs(b)));
        public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;
        // The shortest turn from current to target, in degrees from -180 to 180.
        public static float DeltaAngle(float current, float target) => Repeat(target - current + 180, 360) - 180;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color green => new Color(0, 1, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }
}
