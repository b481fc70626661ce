// Stand-in for the Unity engine's Toggle: an on/off control.
namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public bool isOn { get; set; }

        public ToggleGroup group { get; set; }
    }
}
