using System.Collections.Generic;

/// <summary>
/// A castle: scored by tiles and pennants, with the cathedral and trade goods rules; merges with the castles it joins.
/// </summary>
public class CastleRegion : MergeableRegion
{
    public const int POINTS_PER_TILE_CLOSED = 2;
    public const int POINTS_PER_TILE_OPEN = 1;
    public const int POINTS_PER_TILE_CATHEDRAL = 3;

    public int NumberOfCathedral;

    public override Region CreateRegionCopy(Board aBoard)
    {
        CastleRegion tCopy = new CastleRegion();
        tCopy.ResetRegion();
        tCopy.NumberOfCathedral = NumberOfCathedral;
        return tCopy;
    }

    public override void AddChildRegion(MergeableRegion aRegion)
    {
        base.AddChildRegion(aRegion);
        NumberOfCathedral += ((CastleRegion)aRegion).NumberOfCathedral;
    }

    /// <summary>
    /// Tiles whose part of the castle carries a pennant (the cell of its slot).
    /// </summary>
    public int GetNumberOfPennants()
    {
        return GetNumberOfTilesWithSection(ETileSectionType.CastleWithPennantAndShield);
    }

    int GetNumberOfTilesWithSection(ETileSectionType aType)
    {
        List<int> tKeys = new List<int>();
        foreach (TileRegionData tPart in _TileRegionData)
        {
            if (tPart.m_MeepleSlot != null && !tKeys.Contains(tPart.m_TileDataKey) && Tile.GetSection(tPart.m_MeepleSlot.TileDataRef, tPart.m_MeepleSlot.m_AssociatedRegion).HasType(aType))
            {
                tKeys.Add(tPart.m_TileDataKey);
            }
        }
        return tKeys.Count;
    }

    /// <summary>
    /// The points, and during the game the trade goods of the castle's tiles.
    /// </summary>
    public override RegionReward EvaluateRegionRewards(bool aEndOfGame)
    {
        RegionReward tReward = new RegionReward() { PointsWon = GetRegionScore(aEndOfGame), m_ScoreType = EScoreType.Castle };
        for (int i = 1; i < tReward._ResourcesGathered.Length && !aEndOfGame; i++)
        {
            tReward._ResourcesGathered[i] = GetNumberOfCastleResources((ETradersResources)i);
        }
        return tReward;
    }

    /// <summary>
    /// Closed: 2 per tile and per pennant (3 with a cathedral); at the end of the game, open: 1 each
    /// (none with a cathedral).
    /// </summary>
    public override int GetRegionScore(bool aEndOfGame)
    {
        int tPoints = aEndOfGame ? POINTS_PER_TILE_OPEN : POINTS_PER_TILE_CLOSED;
        if (NumberOfCathedral > 0)
        {
            tPoints = aEndOfGame ? 0 : POINTS_PER_TILE_CATHEDRAL;
        }
        return tPoints * (GetNbTiles() + GetNumberOfPennants());
    }

    public override bool IsRegionClosed()
    {
        return GetOpenSides(true).Count == 0;
    }

    /// <summary>
    /// Clears the castle, so the region can be used again as a new one.
    /// </summary>
    public override void ToPool()
    {
        ResetRegion();
        ParentRegion = null;
        NumberOfCathedral = 0;
    }

    public int GetNumberOfCastleResources(ETradersResources aResource)
    {
        return GetNumberOfTilesWithSection(TileData.ConvertTraderResourceToTileSectionFlag(aResource));
    }

    /// <summary>
    /// What the ginger man in this castle gives aPlayer: a point per tile for each of their followers.
    /// </summary>
    public float GetGingerBreadPoint(CarcPlayer aPlayer)
    {
        return GetNbTiles() * _Meeples.FindAll(m => m.Owner == aPlayer && (m.MeepleType == EMeepleType.Follower || m.MeepleType == EMeepleType.BigFollower)).Count;
    }
}
