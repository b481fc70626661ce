/// <summary>
/// Kinds of section of a tile cell; the value is the bit index in TileSection.m_TileSectionType.
/// </summary>
public enum ETileSectionType
{
    None = 0,
    Field = 1,
    Road = 2,
    Castle = 3,
    Abbey = 4,
    River = 5,
    RiverRoad = 6,
    CastleWithPennantAndShield = 7,
    CastleWine = 8,
    CastleGrain = 9,
    CastleCloth = 10,
    Garden = 11,
    Inn = 12,
    Cathedral = 13
}
