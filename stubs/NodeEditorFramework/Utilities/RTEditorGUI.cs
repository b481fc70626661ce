// Replacement for the Node Editor Framework's RTEditorGUI: runtime edit fields. Without a
// renderer nobody edits them, so each returns the value it is given (a slider keeps it in range).
using System;
using UnityEngine;

namespace NodeEditorFramework.Utilities
{
    public static class RTEditorGUI
    {
        public static float FloatField(float aValue)
        {
            return aValue;
        }

        public static float FloatField(GUIContent aLabel, float aValue)
        {
            return aValue;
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
