// Stand-in for the Unity engine's GUI (immediate-mode UI): the host never calls OnGUI, so these
// draw nothing.
namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();

        public static Color color { get; set; } = Color.white;

        public static void Label(Rect position, string text)
        {
        }

        public static void BeginGroup(Rect position, GUIStyle style)
        {
        }

        public static void EndGroup()
        {
        }
    }
}
