// Stand-in for the Unity engine's BaseEventData: the data of a UI event.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }
}
