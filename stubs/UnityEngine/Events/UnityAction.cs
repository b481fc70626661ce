// Stand-in for the Unity engine's UnityAction: a callback without arguments.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
