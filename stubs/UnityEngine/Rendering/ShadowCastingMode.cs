// Stand-in for the Unity engine's UnityEngine.Rendering namespace (a file imports it); the host
// renders nothing, so only this enum of it is declared.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On,
        TwoSided,
        ShadowsOnly
    }
}
