/// <summary>
/// The panels a HUD player box cycles through.
/// </summary>
public enum EHudPlayerPanelTypes
{
    Points,
    Meeple,
    Resource
}
