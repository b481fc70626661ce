// Replacement for the Node Editor Framework's RTEditorGUI: runtime edit fields. A number field is
// the engine's text field showing the number, and answers the number typed into it; nobody drags
// a slider, so it returns the value it is given, kept in range.
using System;
using UnityEngine;

namespace NodeEditorFramework.Utilities
{
    public static class RTEditorGUI
    {
        public static float FloatField(float aValue)
        {
            float tValue;
            return float.TryParse(GUILayout.TextField(aValue.ToString()), out tValue) ? tValue : aValue;
        }

        public static float FloatField(GUIContent aLabel, float aValue)
        {
            return FloatField(aValue);
        }

        public static int IntSlider(GUIContent aLabel, int aValue, int aMinValue, int aMaxValue)
        {
            return Math.Clamp(aValue, aMinValue, aMaxValue);
        }

        public static float Slider(GUIContent aLabel, float aValue, float aMinValue, float aMaxValue)
        {
            return Math.Clamp(aValue, aMinValue, aMaxValue);
        }
    }
}
