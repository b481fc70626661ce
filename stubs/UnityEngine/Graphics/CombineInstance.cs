// Stand-in for the Unity engine's CombineInstance: one part of a Mesh.CombineMeshes call.
namespace UnityEngine
{
    public struct CombineInstance
    {
        public Mesh mesh { get; set; }

        public Matrix4x4 transform { get; set; }
    }
}
