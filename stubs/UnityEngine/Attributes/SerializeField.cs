// Stand-in for the Unity engine's SerializeField: marks a non-public field as saved with the scene
// (the host fills such fields when they are null, see Host).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field | System.AttributeTargets.Property)]
    public sealed class SerializeField : System.Attribute
    {
    }
}
