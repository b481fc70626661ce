// Stand-in for the Unity engine's UnityAction<T0>: a callback with one argument.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
