/// <summary>
/// The option bits of an online game's configuration, numbered as EGameOption.
/// </summary>
public enum EOBO
{
    Field = EGameOption.Fields,
    DeadTile = EGameOption.DeadTile,
    TileList = EGameOption.TileRemainingList
}
