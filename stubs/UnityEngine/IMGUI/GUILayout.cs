// Stand-in for the Unity engine's GUILayout (immediate-mode layout): draws nothing; a button or
// toggle answers a click on its label and a text field the text typed into it that the host hands
// in (Host.ClickGUI, Host.TypeGUI); a text field is known by the label drawn before it or by the
// text it shows.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options)
        {
            Host.s_LastGUILabel = text;
        }

        public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
        {
            Host.s_LastGUILabel = content.text;
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return Host.TakeGUIInput(EventType.MouseUp, text) != null;
        }

        public static bool Button(GUIContent content, params GUILayoutOption[] options)
        {
            return Button(content.text);
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            return Host.TakeGUIInput(EventType.KeyDown, Host.s_LastGUILabel) ?? Host.TakeGUIInput(EventType.KeyDown, text) ?? text;
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            return Button(text) != value;
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical(params GUILayoutOption[] options)
        {
        }

        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
        }

        public static void BeginArea(Rect screenRect)
        {
        }

        public static void BeginArea(Rect screenRect, GUIStyle style)
        {
        }

        public static void EndArea()
        {
        }

        public static void FlexibleSpace()
        {
        }

        public static void Space(float pixels)
        {
        }

        public static GUILayoutOption ExpandWidth(bool expand)
        {
            return new GUILayoutOption();
        }
    }
}
