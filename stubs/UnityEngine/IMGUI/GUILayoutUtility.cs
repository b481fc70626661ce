// Stand-in for the Unity engine's GUILayoutUtility: nothing is laid out, so rectangles are empty.
namespace UnityEngine
{
    public static class GUILayoutUtility
    {
        public static Rect GetLastRect()
        {
            return new Rect();
        }
    }
}
