// Stand-in for the Unity engine's IPointerDownHandler: receives pointer down events (the host has no pointer).
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
