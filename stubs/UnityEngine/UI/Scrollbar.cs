// Stand-in for the Unity engine's Scrollbar: a control holding a position from 0 to 1.
namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        public float value { get; set; }
    }
}
