/// <summary>
/// How a player's clock is written: plainly, by its two highest units, or by its highest unit up
/// to days.
/// </summary>
public enum EPlayerClockTimeFormat
{
    None,
    TwoHighestDivisible,
    HighestDivisibleMaxIsDays
}
