// Stand-in for the Unity engine's GUIStyle: the look of an IMGUI element, kept as values.
namespace UnityEngine
{
    public sealed class GUIStyle
    {
        public RectOffset padding { get; set; } = new RectOffset();

        public GUIStyleState normal { get; set; } = new GUIStyleState();

        public GUIStyleState hover { get; set; } = new GUIStyleState();

        public GUIStyleState onHover { get; set; } = new GUIStyleState();
    }
}
