// Stand-in for the Unity engine's EventType: the kind of an IMGUI event (the engine's values).
namespace UnityEngine
{
    public enum EventType
    {
        MouseUp = 1,
        KeyDown = 4,
        Repaint = 7,
        Layout = 8,
        Used = 12,
        ContextClick = 16
    }
}
