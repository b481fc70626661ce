/// <summary>
/// Optional rules of a game, kept as bit indices in CarcGameInfo's option mask.
/// </summary>
public enum EGameOption
{
    Fields = 0,
    DeadTile = 1,
    TileRemainingList = 2
}
