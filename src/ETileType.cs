/// <summary>
/// Kind of tile, as set on the tile data.
/// </summary>
public enum ETileType
{
}
