// Stand-in for the Unity engine's MaskableGraphic: a graphic that masks can clip.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
