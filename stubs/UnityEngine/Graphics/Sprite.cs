// Stand-in for the Unity engine's Sprite: a blank image placeholder.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        internal Sprite()
        {
        }
    }
}
