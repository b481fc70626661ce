/// <summary>
/// Kind of feature a meeple slot of a tile sits on.
/// </summary>
public enum EMeepleSlotType
{
    None = 0,
    Castle = 1,
    Road = 2,
    Field = 3,
    Abbey = 4,
    Garden = 5,
    Dragon = 6
}
