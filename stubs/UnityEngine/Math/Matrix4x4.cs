// Stand-in for the Unity engine's Matrix4x4: a transform matrix value (rows m0x..m3x).
namespace UnityEngine
{
    public struct Matrix4x4
    {
        public float m00, m01, m02, m03;
        public float m10, m11, m12, m13;
        public float m20, m21, m22, m23;
        public float m30, m31, m32, m33;

        public static Matrix4x4 TRS(Vector3 aPosition, Quaternion aRotation, Vector3 aScale)
        {
            Vector3 tX = aRotation * new Vector3(aScale.x, 0f, 0f);
            Vector3 tY = aRotation * new Vector3(0f, aScale.y, 0f);
            Vector3 tZ = aRotation * new Vector3(0f, 0f, aScale.z);
            Matrix4x4 tM = new Matrix4x4();
            tM.m00 = tX.x; tM.m01 = tY.x; tM.m02 = tZ.x; tM.m03 = aPosition.x;
            tM.m10 = tX.y; tM.m11 = tY.y; tM.m12 = tZ.y; tM.m13 = aPosition.y;
            tM.m20 = tX.z; tM.m21 = tY.z; tM.m22 = tZ.z; tM.m23 = aPosition.z;
            tM.m33 = 1f;
            return tM;
        }
    }
}
