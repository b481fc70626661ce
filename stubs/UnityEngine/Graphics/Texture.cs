// Stand-in for the Unity engine's Texture: the base of image placeholders.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
