/// <summary>
/// The store's items, one per expansion, numbered as the expansion's EGameVersion; None is no item.
/// </summary>
public enum EStoreItem
{
    None = 0,
    Abbot = EGameVersion.Abbot,
    River = EGameVersion.River,
    InnsAndCathedrals = EGameVersion.InnsAndCathedrals,
    TradersAndBuilders = EGameVersion.TradersAndBuilders,
    PrincessAndDragon = EGameVersion.PrincessAndDragon,
    Winter = EGameVersion.Winter,
    Gingerbread = EGameVersion.Gingerbread,
    ClosedGarden = EGameVersion.ClosedGarden
}
