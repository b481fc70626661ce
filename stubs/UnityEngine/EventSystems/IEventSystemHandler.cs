// Stand-in for the Unity engine's IEventSystemHandler: the base of UI event handler interfaces.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
