// Stand-in for the Unity engine's Texture2D: a blank image placeholder.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        internal Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
        }
    }
}
