// Stand-in for the Unity engine's PropertyAttribute: the base of inspector attributes.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : System.Attribute
    {
    }
}
