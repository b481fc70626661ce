// Stand-in for the Unity engine's Input: the host has no devices; it answers the keys and touches
// a test hands it through Host (PressKey, Touches), else no key, touch or button is down.
namespace UnityEngine
{
    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;

        public static Touch[] touches
        {
            get { return Host.Touches; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Host.s_KeysDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Host.s_KeysUp.Contains(key);
        }
    }
}
