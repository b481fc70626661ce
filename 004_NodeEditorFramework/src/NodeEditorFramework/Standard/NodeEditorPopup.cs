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

        /// <summary>
        /// Draws the button and, while open, the list of choices; returns the index selected.
        /// </summary>
        public int List(Rect aRect, string aButtonText, GUIContent[] aListContent, GUIStyle aListStyle)
        {
            throw new System.NotImplementedException();
        }
    }
}
