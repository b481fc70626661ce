// Stand-in for the Unity engine's IPointerExitHandler: receives pointer exit events (the host has no pointer).
namespace UnityEngine.EventSystems
{
    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
