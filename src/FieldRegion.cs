using System.Collections.Generic;

/// <summary>
/// A field: scored at the end of the game by the closed castles it touches, with the pig bonus; merges with the fields it joins.
/// </summary>
public class FieldRegion : MergeableRegion
{
    public const int POINTS_PER_CLOSED_CASTLE = 3;

    public List<Region> _ClosedCastle = new List<Region>();

    // The castle regions the field's cells touch on its tiles.
    List<Region> m_AdjacentCastles = new List<Region>();

    public void AddAdjacentCastle(CastleRegion aCastle)
    {
        if (aCastle != null && !m_AdjacentCastles.Contains(aCastle))
        {
            m_AdjacentCastles.Add(aCastle);
        }
    }

    public override void AddChildRegion(MergeableRegion aRegion)
    {
        base.AddChildRegion(aRegion);
        foreach (Region tCastle in ((FieldRegion)aRegion).m_AdjacentCastles)
        {
            AddAdjacentCastle((CastleRegion)tCastle);
        }
    }

    public override Region CreateRegionCopy(Board aBoard)
    {
        FieldRegion tCopy = new FieldRegion();
        tCopy.ResetRegion();
        tCopy.m_AdjacentCastles.AddRange(m_AdjacentCastles);
        return tCopy;
    }

    /// <summary>
    /// Fills _ClosedCastle with the closed castles (root regions) the field touches, as they stand on
    /// the field's board (a copy has its own).
    /// </summary>
    void UpdateClosedCastles()
    {
        _ClosedCastle.Clear();
        foreach (Region tCastle in m_AdjacentCastles)
        {
            Region tRoot = Board.BoardState.GetRegion(tCastle.GUID).GetRootRegion();
            if (!_ClosedCastle.Contains(tRoot) && tRoot.IsRegionClosed())
            {
                _ClosedCastle.Add(tRoot);
            }
        }
    }

    public override RegionReward EvaluateRegionRewards(bool aEndOfGame)
    {
        return new RegionReward() { PointsWon = GetRegionScore(aEndOfGame), m_ScoreType = EScoreType.Field };
    }

    /// <summary>
    /// A field scores only at the end of the game: 3 per closed castle it touches.
    /// </summary>
    public override int GetRegionScore(bool aEndOfGame)
    {
        UpdateClosedCastles();
        return aEndOfGame ? POINTS_PER_CLOSED_CASTLE * _ClosedCastle.Count : 0;
    }

    /// <summary>
    /// An owner with a pig in the field scores one more per closed castle.
    /// </summary>
    public override List<Eppy.Tuple<CarcPlayer, RegionReward>> GetRewardsPerRegionOwners(bool aEndOfGame = false)
    {
        List<Eppy.Tuple<CarcPlayer, RegionReward>> tRewards = base.GetRewardsPerRegionOwners(aEndOfGame);
        for (int i = 0; i < tRewards.Count; i++)
        {
            if (aEndOfGame && tRewards[i].Item2.m_ScoreType == EScoreType.Field && HasPigMeepleInRootField(tRewards[i].Item1))
            {
                tRewards[i] = new Eppy.Tuple<CarcPlayer, RegionReward>(tRewards[i].Item1, new RegionReward() { PointsWon = tRewards[i].Item2.PointsWon + _ClosedCastle.Count, m_ScoreType = EScoreType.Field });
            }
        }
        return tRewards;
    }

    public override bool IsRegionClosed()
    {
        return false;
    }

    /// <summary>
    /// Clears the field, so the region can be used again as a new one.
    /// </summary>
    public override void ToPool()
    {
        ResetRegion();
        ParentRegion = null;
        _ClosedCastle.Clear();
        m_AdjacentCastles.Clear();
    }

    public bool HasPigMeepleInRootField(CarcPlayer aPlayer)
    {
        return GetRootRegion()._Meeples.Exists(m => m.Owner == aPlayer && m.MeepleType == EMeepleType.Pig);
    }
}
