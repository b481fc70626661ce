// Stand-in for the Unity engine's Canvas: the root of a UI; there is no layout to update.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases()
        {
        }
    }
}
