/// <summary>
/// Special effect of a tile.
/// </summary>
public enum ETileSpecialType
{
    None = 0,
    Dragon = 1,
    Volcano = 2,
    Portal = 3,
    Ginger = 4
}
