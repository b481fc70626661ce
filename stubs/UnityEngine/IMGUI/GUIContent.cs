// Stand-in for the Unity engine's GUIContent: the text and tooltip of an IMGUI element.
namespace UnityEngine
{
    public class GUIContent
    {
        public GUIContent()
        {
        }

        public GUIContent(string text)
        {
            this.text = text;
        }

        public GUIContent(string text, string tooltip)
        {
            this.text = text;
            this.tooltip = tooltip;
        }

        public static GUIContent none
        {
            get { return new GUIContent(string.Empty); }
        }

        public string text { get; set; }

        public string tooltip { get; set; }
    }
}
