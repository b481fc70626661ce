// Stand-in for the Unity engine's input devices: what a device would deliver, handed in by a test.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Host
    {
        internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();

        /// <summary>The fingers on the screen (Input.touches).</summary>
        public static Touch[] Touches { get; set; } = new Touch[0];

        /// <summary>The key goes down during the next frame and up during the frame after.</summary>
        public static void PressKey(KeyCode aKey)
        {
            s_KeysDown.Add(aKey);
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
            Touches = new Touch[0];
        }
    }
}
