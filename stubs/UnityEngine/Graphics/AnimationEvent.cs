// Stand-in for the Unity engine's AnimationEvent: the arguments of an animation callback.
namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public int intParameter { get; set; }

        public string stringParameter { get; set; }
    }
}
