// Stand-in for the Unity engine's Slider: a control holding a value.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public virtual float value { get; set; }
    }
}
