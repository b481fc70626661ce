// Stand-in for the Unity engine's input devices: what a device would deliver, handed in by a test.
// Keys and touches go to Input; clicks and typing go to the immediate GUI's controls (GUI, GUILayout
// and what draws with them) as one OnGUI pass per input, each with its event, in the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Host
    {
        internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();
        private static readonly List<GUIInput> s_GUIInputs = new List<GUIInput>();
        private static GUIInput s_GUIInput;
        // The text of the GUI label drawn last: a text field after it is known by it.
        internal static string s_LastGUILabel;

        /// <summary>The fingers on the screen (Input.touches).</summary>
        public static Touch[] Touches { get; set; } = new Touch[0];

        /// <summary>The key goes down during the next frame and up during the frame after.</summary>
        public static void PressKey(KeyCode aKey)
        {
            s_KeysDown.Add(aKey);
        }

        /// <summary>A click on the button, toggle, menu item or list entry labelled aLabel.</summary>
        public static void ClickGUI(string aLabel)
        {
            s_GUIInputs.Add(new GUIInput { Type = EventType.MouseUp, Label = aLabel });
        }

        /// <summary>
        /// aText typed into the text field after the label aLabel (or else showing aLabel), in place of
        /// what it shows.
        /// </summary>
        public static void TypeGUI(string aLabel, string aText)
        {
            s_GUIInputs.Add(new GUIInput { Type = EventType.KeyDown, Label = aLabel, Text = aText });
        }

        /// <summary>A right click (a context click) in the GUI.</summary>
        public static void ContextClickGUI()
        {
            s_GUIInputs.Add(new GUIInput { Type = EventType.ContextClick });
        }

        /// <summary>
        /// The input of the current OnGUI pass if it is of that event and goes to the control labelled
        /// or showing aLabel: the control uses the event up and gets the text typed (aLabel for a
        /// click). Else null.
        /// </summary>
        internal static string TakeGUIInput(EventType aType, string aLabel)
        {
            if (Event.current.type != aType || s_GUIInput.Label != aLabel)
            {
                return null;
            }
            Event.current.Use();
            return s_GUIInput.Text ?? aLabel;
        }

        /// <summary>The OnGUI passes of a frame: a layout, one per input handed in, a repaint.</summary>
        private static List<GUIInput> GUIPasses()
        {
            List<GUIInput> tPasses = new List<GUIInput> { new GUIInput { Type = EventType.Layout } };
            tPasses.AddRange(s_GUIInputs);
            tPasses.Add(new GUIInput { Type = EventType.Repaint });
            s_GUIInputs.Clear();
            return tPasses;
        }

        private static void EndInputFrame()
        {
            s_KeysUp.Clear();
            s_KeysUp.UnionWith(s_KeysDown);
            s_KeysDown.Clear();
        }

        private static void ResetInput()
        {
            s_KeysDown.Clear();
            s_KeysUp.Clear();
            s_GUIInputs.Clear();
            Touches = new Touch[0];
        }

        private struct GUIInput
        {
            public EventType Type;
            public string Label;
            public string Text;
        }
    }
}
