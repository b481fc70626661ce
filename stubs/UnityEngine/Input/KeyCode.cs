// Stand-in for the Unity engine's KeyCode: the keys the game asks about (the engine's values).
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Space = 32,
        BackQuote = 96,
        A = 97,
        B = 98,
        M = 109,
        N = 110,
        R = 114,
        Keypad2 = 258,
        Keypad4 = 260,
        Keypad6 = 262,
        Keypad8 = 264,
        KeypadEnter = 271
    }
}
