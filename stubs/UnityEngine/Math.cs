// Stand-in for the Unity engine (not the engine itself): the math types that the game's scripts
// call, with the rotation math handed to System.Numerics.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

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

        public void Set(float x, float y, float z) => this = new Vector3(x, y, z);

        /// <summary>
        /// A zero vector becomes NaN in each part here, since System.Numerics divides by its zero
        /// length; Unity sets a vector too small to normalize to zero.
        /// </summary>
        public void Normalize() => this = From(N.Vector3.Normalize(Num));

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => System.FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");

        internal N.Vector3 Num => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        internal N.Quaternion value;

        internal static readonly Quaternion identity = new Quaternion { value = N.Quaternion.Identity };

        /// <summary>Degrees: z first, then x, then y, as the engine turns them.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            const float rad = System.MathF.PI / 180f;
            return new Quaternion { value = N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad) };
        }

        public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, new Vector3(0, 1, 0));

        /// <summary>Turns z toward forward and y as near to upwards as it goes; no turn for a zero or upright forward.</summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            N.Vector3 f = N.Vector3.Normalize(forward.Num);
            N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(upwards.Num, f));
            // Unity, unlike this, still turns z toward a forward that lies parallel to upwards.
            if (float.IsNaN(r.X) || float.IsNaN(f.X))
            {
                return identity;
            }
            N.Vector3 u = N.Vector3.Cross(f, r);
            N.Matrix4x4 m = new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return new Quaternion { value = N.Quaternion.CreateFromRotationMatrix(m) };
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion { value = N.Quaternion.Slerp(a.value, b.value, System.Math.Clamp(t, 0f, 1f)) };
        }

        /// <summary>Degrees from 0 to 360, the inverse of Euler.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                N.Quaternion q = value;
                float x = System.MathF.Asin(System.Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1f, 1f));
                float y = System.MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = System.MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(float radians)
        {
            float degrees = radians * 180f / System.MathF.PI;
            return degrees < 0 ? degrees + 360f : degrees;
        }

        internal Quaternion inverse => new Quaternion { value = N.Quaternion.Inverse(value) };

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { value = a.value * b.value };
        public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(N.Vector3.Transform(v.Num, q.value));
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
        public static int Abs(int value) => System.Math.Abs(value);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min up to but not including max; bounds given the wrong way round are swapped.</summary>
        public static int Range(int min, int max) => random.Next(System.Math.Min(min, max), System.Math.Max(min, max));
    }
}
