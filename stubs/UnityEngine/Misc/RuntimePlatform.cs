// Stand-in for the Unity engine's RuntimePlatform: the platforms the code tells apart.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer = 13,
        Android = 11
    }
}
