// Stand-in for the Unity engine's GUILayoutOption: a layout hint (ignored).
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
        internal GUILayoutOption()
        {
        }
    }
}
