// Replacement for the Node Editor Framework's runtime GenericMenu: a popup menu of items with
// callbacks. Without a renderer Show draws nothing and no item is ever chosen.
using System.Collections.Generic;
using UnityEngine;

namespace NodeEditorFramework.Utilities
{
    public class GenericMenu
    {
        public delegate void MenuFunctionData(object aUserData);

        private readonly List<KeyValuePair<GUIContent, System.Action>> m_Items = new List<KeyValuePair<GUIContent, System.Action>>();

        public void AddItem(GUIContent aContent, bool aOn, MenuFunctionData aFunction, object aUserData)
        {
            m_Items.Add(new KeyValuePair<GUIContent, System.Action>(aContent, () => aFunction(aUserData)));
        }

        public void Show(Vector2 aPosition, float aWidth = 40f)
        {
        }
    }
}
