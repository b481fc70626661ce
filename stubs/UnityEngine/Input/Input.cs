// Stand-in for the Unity engine's Input: the host has no devices, so no key, touch or button is
// ever down and the mouse stays at zero.
namespace UnityEngine
{
    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;

        public static Touch[] touches
        {
            get { return new Touch[0]; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return false;
        }
    }
}
