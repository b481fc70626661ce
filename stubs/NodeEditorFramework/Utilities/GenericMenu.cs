// Replacement for the Node Editor Framework's runtime GenericMenu: a popup menu of items with
// callbacks. Show opens it until one of its items is clicked (Host.ClickGUI on the item's label
// while NodeEditorGUI draws), which closes it and calls that item's callback.
using System.Collections.Generic;
using UnityEngine;

namespace NodeEditorFramework.Utilities
{
    public class GenericMenu
    {
        public delegate void MenuFunctionData(object aUserData);

        private static GenericMenu s_Shown;

        private readonly List<KeyValuePair<GUIContent, System.Action>> m_Items = new List<KeyValuePair<GUIContent, System.Action>>();

        public void AddItem(GUIContent aContent, bool aOn, MenuFunctionData aFunction, object aUserData)
        {
            m_Items.Add(new KeyValuePair<GUIContent, System.Action>(aContent, () => aFunction(aUserData)));
        }

        public void Show(Vector2 aPosition, float aWidth = 40f)
        {
            s_Shown = this;
        }

        /// <summary>Draws the open menu: a click on one of its items closes it and calls the item.</summary>
        internal static void DrawShown()
        {
            KeyValuePair<GUIContent, System.Action> tItem = s_Shown == null ? default : s_Shown.m_Items.Find(i => Host.TakeGUIInput(EventType.MouseUp, i.Key.text) != null);
            if (tItem.Value != null)
            {
                s_Shown = null;
                tItem.Value();
            }
        }
    }
}
