// Stand-in for the Unity engine, which is not rebuilt: vectors, rotations and numbers.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

        // Turns about z, then x, then y
        public static Quaternion Euler(float x, float y, float z) => Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);

        static Quaternion Turn(float degrees, float x, float y, float z)
        {
            var sine = MathF.Sin(degrees * MathF.PI / 360);
            return new Quaternion(x * sine, y * sine, z * sine, MathF.Cos(degrees * MathF.PI / 360));
        }

        public Quaternion normalized
        {
            get
            {
                var length = MathF.Sqrt(x * x + y * y + z * z + w * w);
                return new Quaternion(x / length, y / length, z / length, w / length);
            }
        }

        public Vector3 eulerAngles
        {
            get
            {
                // Two terms of the rotation matrix, whose length is the cosine of the x angle
                double sineZ = 2 * (x * y + w * z), cosineZ = 1 - 2 * (x * x + z * z), cosineX = Math.Sqrt(sineZ * sineZ + cosineZ * cosineZ);
                // At an x angle of 90 or 270 the z turn folds into the y turn, and z is 0
                bool locked = cosineX < 1e-4;
                return new Vector3(
                    Degrees(Math.Atan2(2 * (w * x - y * z), cosineX)),
                    Degrees(locked ? Math.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z)) : Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
                    Degrees(locked ? 0 : Math.Atan2(sineZ, cosineZ)));
            }
        }

        static float Degrees(double radians) => (float)(radians * 180 / Math.PI + 360) % 360;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new();

        /// <summary>
        /// Lies in 0 inclusive to 1 exclusive here, whereas Unity's Random.value can also return 1.
        /// </summary>
        public static float value => (float)random.NextDouble();
    }
}
