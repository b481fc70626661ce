/// <summary>
/// A road: scored by tiles, with the inn rule; merges with the roads it joins.
/// </summary>
public class RoadRegion : MergeableRegion
{
    public int NumberOnInns;

    public override Region CreateRegionCopy(Board aBoard)
    {
        RoadRegion tCopy = new RoadRegion();
        tCopy.ResetRegion();
        tCopy.NumberOnInns = NumberOnInns;
        return tCopy;
    }

    public override void AddChildRegion(MergeableRegion aRegion)
    {
        base.AddChildRegion(aRegion);
        NumberOnInns += ((RoadRegion)aRegion).NumberOnInns;
    }

    public override RegionReward EvaluateRegionRewards(bool aEndOfGame)
    {
        return new RegionReward() { PointsWon = GetRegionScore(aEndOfGame), m_ScoreType = EScoreType.Road };
    }

    /// <summary>
    /// One point per tile, closed or not; with an inn two when closed, none at the end of the game
    /// when open.
    /// </summary>
    public override int GetRegionScore(bool aEndOfGame)
    {
        if (NumberOnInns > 0)
        {
            return aEndOfGame ? 0 : 2 * GetNbTiles();
        }
        return GetNbTiles();
    }

    public override bool IsRegionClosed()
    {
        return GetOpenSides(true).Count == 0;
    }

    /// <summary>
    /// Clears the road, so the region can be used again as a new one.
    /// </summary>
    public override void ToPool()
    {
        ResetRegion();
        ParentRegion = null;
        NumberOnInns = 0;
    }
}
