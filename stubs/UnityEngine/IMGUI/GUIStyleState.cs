// Stand-in for the Unity engine's GUIStyleState: background and text colour of a style state.
namespace UnityEngine
{
    public sealed class GUIStyleState
    {
        public Texture2D background { get; set; }

        public Color textColor { get; set; }
    }
}
