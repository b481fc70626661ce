// Stand-in for the Unity engine's GUI (immediate-mode UI): there is no renderer, so these draw
// nothing; a button or a selection's entry answers a click on its label that the host hands in
// (Host.ClickGUI).
namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();

        public static Color color { get; set; } = Color.white;

        public static void Label(Rect position, string text)
        {
            Host.s_LastGUILabel = text;
        }

        public static bool Button(Rect position, string text)
        {
            return Host.TakeGUIInput(EventType.MouseUp, text) != null;
        }

        public static int SelectionGrid(Rect position, int selected, GUIContent[] texts, int xCount, GUIStyle style)
        {
            int tClicked = System.Array.FindIndex(texts, t => Host.TakeGUIInput(EventType.MouseUp, t.text) != null);
            return tClicked < 0 ? selected : tClicked;
        }

        public static void BeginGroup(Rect position, GUIStyle style)
        {
        }

        public static void EndGroup()
        {
        }
    }
}
