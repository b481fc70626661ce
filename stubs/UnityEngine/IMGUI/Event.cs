// Stand-in for the Unity engine's Event: the current IMGUI event, set while OnGUI runs; a control
// that answers an input event uses it up.
namespace UnityEngine
{
    public sealed class Event
    {
        public static Event current { get; set; }

        public EventType type { get; set; }

        public Vector2 mousePosition { get; set; }

        public void Use()
        {
            type = EventType.Used;
        }
    }
}
