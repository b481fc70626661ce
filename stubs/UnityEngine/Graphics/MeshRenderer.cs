// Stand-in for the Unity engine's MeshRenderer: a renderer of a mesh (draws nothing).
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
