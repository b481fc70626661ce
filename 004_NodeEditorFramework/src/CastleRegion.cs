using System.Collections.Generic;

/// <summary>
/// A castle: scored by tiles and pennants, with the cathedral and trade goods rules; merges with the castles it joins.
/// </summary>
public class CastleRegion : MergeableRegion
{
    public const int POINTS_PER_TILE_CLOSED = 2;
    public const int POINTS_PER_TILE_OPEN = 1;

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

    public override RegionReward EvaluateRegionRewards(bool aEndOfGame)
    {
        return new RegionReward() { PointsWon = GetRegionScore(aEndOfGame), m_ScoreType = EScoreType.Castle };
    }

    /// <summary>
    /// Closed: 2 per tile and per pennant; at the end of the game, open: 1 each.
    /// </summary>
    public override int GetRegionScore(bool aEndOfGame)
    {
        int tPoints = aEndOfGame ? POINTS_PER_TILE_OPEN : POINTS_PER_TILE_CLOSED;
        return tPoints * (GetNbTiles() + GetNumberOfPennants());
    }

    public override bool IsRegionClosed()
    {
        return GetOpenSides(true).Count == 0;
    }

    public override void ToPool()
    {
        throw new System.NotImplementedException();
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
