// Stand-in for the Unity engine's GUISkin: the styles of IMGUI elements.
namespace UnityEngine
{
    public sealed class GUISkin : ScriptableObject
    {
        public GUIStyle box { get; set; } = new GUIStyle();
    }
}
