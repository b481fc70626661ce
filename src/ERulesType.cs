/// <summary>
/// The tabs of the rules screen: the main rules, then one per expansion.
/// </summary>
public enum ERulesType
{
    MainRules,
    Abbot,
    River,
    InnsAndCathedrals,
    TradersAndBuilders,
    PrincessAndDragon,
    Winter,
    Gingerbread,
    ClosedGarden
}
