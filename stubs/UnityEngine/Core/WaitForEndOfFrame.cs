// Stand-in for the Unity engine's WaitForEndOfFrame: resumes a coroutine after the frame's LateUpdates.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
