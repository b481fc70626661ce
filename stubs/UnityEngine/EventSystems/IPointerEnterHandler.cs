// Stand-in for the Unity engine's IPointerEnterHandler: receives pointer enter events (the host has no pointer).
namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
