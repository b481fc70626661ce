/// <summary>
/// Where an analytics event happens: in the menus or in a game.
/// </summary>
public enum AmplitudeContext
{
    menu,
    game,
}
