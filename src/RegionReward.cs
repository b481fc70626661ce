/// <summary>
/// What a player gains from one region: points in a score category and trade goods.
/// </summary>
public class RegionReward
{
    public int PointsWon;
    public EScoreType m_ScoreType;
    // Indexed by ETradersResources.
    public int[] _ResourcesGathered = new int[System.Enum.GetValues(typeof(ETradersResources)).Length];
}
