// Stand-in for the Unity engine's ToggleGroup: groups toggles (nothing to arbitrate without input).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ToggleGroup : UIBehaviour
    {
    }
}
