// Replacement for the Node Editor Framework's NodeEditorGUI: the skin and styles of node GUI, and
// the open popup menu, drawn first so that it takes the clicks on its items.
// Without art the node skin is the engine's current skin.
using NodeEditorFramework.Utilities;
using UnityEngine;

namespace NodeEditorFramework
{
    public static class NodeEditorGUI
    {
        public static int knobSize = 16;
        public static GUISkin nodeSkin;
        public static GUIStyle nodeLabelBold;

        private static GUISkin s_DefaultSkin;

        internal static void Init()
        {
            nodeSkin = GUI.skin;
            nodeLabelBold = new GUIStyle();
        }

        public static void StartNodeGUI()
        {
            s_DefaultSkin = GUI.skin;
            GUI.skin = nodeSkin;
            GenericMenu.DrawShown();
        }

        public static void EndNodeGUI()
        {
            GUI.skin = s_DefaultSkin;
        }
    }
}
