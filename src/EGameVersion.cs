/// <summary>
/// Base game and expansions, kept as bit indices in CarcGameInfo.GameVersions; zero is the base game.
/// </summary>
public enum EGameVersion
{
    Base = 0,
    Abbot = 1,
    River = 2,
    InnsAndCathedrals = 3,
    TradersAndBuilders = 4,
    PrincessAndDragon = 5,
    Winter = 6,
    Gingerbread = 7,
    ClosedGarden = 8,
    Last = 9,
    Classic = Base,
    Inns_And_Cathedrals = InnsAndCathedrals,
    Traders_And_Builders = TradersAndBuilders,
    TradersBuilders = TradersAndBuilders,
    WinterEdition = Winter
}
