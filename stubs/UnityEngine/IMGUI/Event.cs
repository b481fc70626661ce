// Stand-in for the Unity engine's Event: the current IMGUI event, set while OnGUI runs.
namespace UnityEngine
{
    public sealed class Event
    {
        public static Event current { get; set; }

        public EventType type { get; set; }
    }
}
