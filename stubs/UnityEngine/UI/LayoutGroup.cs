// Stand-in for the Unity engine's LayoutGroup: the base of automatic UI layouts (no layout runs).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
    }
}
