// Stand-in for the Unity engine's Space: world or local coordinates.
namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }
}
