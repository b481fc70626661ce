// Stand-in for the Unity engine's UI Text: a UI graphic showing a string.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = string.Empty;
    }
}
