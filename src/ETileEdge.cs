/// <summary>
/// Sides of a tile in turn order; the value also gives a tile's rotation, and the opposite side is two steps on.
/// </summary>
public enum ETileEdge
{
    None = -1,
    Top = 0,
    Left = 1,
    Bottom = 2,
    Right = 3
}
