// Stand-in for the Unity engine's GUI (immediate-mode UI): there is no renderer and no input, so
// these draw nothing, buttons are never pressed and selections keep their values.
namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();

        public static Color color { get; set; } = Color.white;

        public static void Label(Rect position, string text)
        {
        }

        public static bool Button(Rect position, string text)
        {
            return false;
        }

        public static int SelectionGrid(Rect position, int selected, GUIContent[] texts, int xCount, GUIStyle style)
        {
            return selected;
        }

        public static void BeginGroup(Rect position, GUIStyle style)
        {
        }

        public static void EndGroup()
        {
        }
    }
}
