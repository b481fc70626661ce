// Stand-in for the Unity engine's EventType: the kind of an IMGUI event (the engine's values).
namespace UnityEngine
{
    public enum EventType
    {
        Repaint = 7,
        Layout = 8
    }
}
