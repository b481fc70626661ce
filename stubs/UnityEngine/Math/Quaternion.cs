// Stand-in for the Unity engine's Quaternion: a rotation value (Euler angles in Unity's Z, X, Y order).
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        private const float Deg2Rad = (float)(Math.PI / 180.0);

        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        public Vector3 eulerAngles
        {
            get
            {
                float tM12 = 2f * (y * z - w * x);
                float tM02 = 2f * (x * z + w * y);
                float tM22 = 1f - 2f * (x * x + y * y);
                float tM10 = 2f * (x * y + w * z);
                float tM11 = 1f - 2f * (x * x + z * z);
                float tX = (float)Math.Asin(Math.Max(-1f, Math.Min(1f, -tM12)));
                float tY = (float)Math.Atan2(tM02, tM22);
                float tZ = (float)Math.Atan2(tM10, tM11);
                return new Vector3(Wrap(tX / Deg2Rad), Wrap(tY / Deg2Rad), Wrap(tZ / Deg2Rad));
            }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        /// <summary>The shortest rotation that turns the direction aFrom into aTo.</summary>
        public static Quaternion FromToRotation(Vector3 aFrom, Vector3 aTo)
        {
            Vector3 tFrom = aFrom.normalized;
            Vector3 tTo = aTo.normalized;
            float tDot = Vector3.Dot(tFrom, tTo);
            if (tDot < -0.999999f)
            {
                Vector3 tAxis = Math.Abs(tFrom.x) < 0.9f ? new Vector3(0f, -tFrom.z, tFrom.y) : new Vector3(tFrom.z, 0f, -tFrom.x);
                tAxis = tAxis.normalized;
                return new Quaternion(tAxis.x, tAxis.y, tAxis.z, 0f);
            }
            Vector3 tCross = new Vector3(tFrom.y * tTo.z - tFrom.z * tTo.y, tFrom.z * tTo.x - tFrom.x * tTo.z, tFrom.x * tTo.y - tFrom.y * tTo.x);
            float tW = 1f + tDot;
            float tLength = (float)Math.Sqrt(tCross.x * tCross.x + tCross.y * tCross.y + tCross.z * tCross.z + tW * tW);
            return new Quaternion(tCross.x / tLength, tCross.y / tLength, tCross.z / tLength, tW / tLength);
        }

        public static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion tResult = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
            return new Vector3(tResult.x, tResult.y, tResult.z);
        }

        private static Quaternion Axis(float aX, float aY, float aZ, float aDegrees)
        {
            float tHalf = aDegrees * Deg2Rad * 0.5f;
            float tSin = (float)Math.Sin(tHalf);
            return new Quaternion(aX * tSin, aY * tSin, aZ * tSin, (float)Math.Cos(tHalf));
        }

        private static float Wrap(float aDegrees)
        {
            aDegrees %= 360f;
            return aDegrees < 0f ? aDegrees + 360f : aDegrees;
        }
    }
}
