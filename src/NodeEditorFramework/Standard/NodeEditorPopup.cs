using System;
using UnityEngine;

namespace NodeEditorFramework.Standard
{
    /// <summary>
    /// A drop-down list drawn inside a node; isClickedComboButton is true while it is open.
    /// </summary>
    [System.Serializable]
    public class NodeEditorPopup
    {
        public bool isClickedComboButton;
        public int selectedItemIndex;

        private static Texture2D s_HoverTexture;

        /// <summary>The background of a hovered choice, made once for every list.</summary>
        public static Texture2D HoverTexture
        {
            get
            {
                if (s_HoverTexture == null)
                {
                    s_HoverTexture = new Texture2D(2, 2);
                }
                return s_HoverTexture;
            }
        }

        /// <summary>
        /// Draws the button and, while open, the list of choices; returns the index selected. A
        /// button text that names a choice is the current one; picking a choice closes the list.
        /// </summary>
        public int List(Rect aRect, string aButtonText, GUIContent[] aListContent, GUIStyle aListStyle)
        {
            int tNamedIndex = Array.FindIndex(aListContent, c => c.text == aButtonText);
            if (tNamedIndex >= 0)
            {
                selectedItemIndex = tNamedIndex;
            }
            if (GUI.Button(aRect, aButtonText))
            {
                isClickedComboButton = !isClickedComboButton;
            }
            if (isClickedComboButton)
            {
                Rect tListRect = new Rect(aRect.x, aRect.yMax, aRect.width, aRect.height * aListContent.Length);
                int tSelected = GUI.SelectionGrid(tListRect, selectedItemIndex, aListContent, 1, aListStyle);
                if (tSelected != selectedItemIndex)
                {
                    selectedItemIndex = tSelected;
                    isClickedComboButton = false;
                }
            }
            return selectedItemIndex;
        }
    }
}
