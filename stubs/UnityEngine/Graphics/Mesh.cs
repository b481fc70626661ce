// Stand-in for the Unity engine's Mesh: keeps vertex and UV arrays; combining appends the vertices
// and UVs of the parts (without transforming them, as nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];

        public Vector2[] uv { get; set; } = new Vector2[0];

        public Vector2[] uv2 { get; set; } = new Vector2[0];

        public int vertexCount
        {
            get { return vertices.Length; }
        }

        public void Clear(bool keepVertexLayout)
        {
            vertices = new Vector3[0];
            uv = new Vector2[0];
            uv2 = new Vector2[0];
        }

        public void CombineMeshes(CombineInstance[] combine)
        {
            List<Vector3> tVertices = new List<Vector3>();
            List<Vector2> tUv = new List<Vector2>();
            List<Vector2> tUv2 = new List<Vector2>();
            foreach (CombineInstance tPart in combine)
            {
                if (tPart.mesh != null)
                {
                    tVertices.AddRange(tPart.mesh.vertices);
                    tUv.AddRange(tPart.mesh.uv);
                    tUv2.AddRange(tPart.mesh.uv2);
                }
            }
            vertices = tVertices.ToArray();
            uv = tUv.ToArray();
            uv2 = tUv2.ToArray();
        }
    }
}
