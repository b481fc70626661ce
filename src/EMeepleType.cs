/// <summary>
/// Kinds of pieces; the value is the bit index in a slot's accepted-meeple mask and the HUD meeple button index.
/// </summary>
public enum EMeepleType
{
    None = 0,
    Follower = 1,
    BigFollower = 2,
    Abbot = 3,
    Pig = 4,
    Builder = 5,
    Fairy = 6,
    Dragon = 7,
    Ginger = 8
}
