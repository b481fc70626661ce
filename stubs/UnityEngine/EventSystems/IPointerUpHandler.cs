// Stand-in for the Unity engine's IPointerUpHandler: receives pointer up events (the host has no pointer).
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
