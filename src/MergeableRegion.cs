using System.Collections.Generic;

/// <summary>
/// A region that joins others of its kind: the joined region gets the root as its parent, and the
/// root stands for the whole feature.
/// </summary>
public abstract class MergeableRegion : Region
{
    public MergeableRegion ParentRegion;

    public override Region GetRootRegion()
    {
        MergeableRegion tRoot = this;
        while (tRoot.ParentRegion != null)
        {
            tRoot = tRoot.ParentRegion;
        }
        return tRoot;
    }

    /// <summary>
    /// Joins a root region of the same kind to this one: this root takes its tiles and meeples.
    /// </summary>
    public virtual void AddChildRegion(MergeableRegion aRegion)
    {
        aRegion.ParentRegion = this;
        AddRange_TileRegionData(aRegion._TileRegionData);
        AddMeeplesToRegion(aRegion._Meeples);
        if (aRegion.RegionAttributes.FlagValue != 0)
        {
            RegionAttributes.FlagValue |= aRegion.RegionAttributes.FlagValue;
        }
    }

    /// <summary>
    /// True when a section belongs to this feature.
    /// </summary>
    protected bool IsInRegion(TileSection aSection)
    {
        Region tRegion = aSection.RegionId > 0 ? Board.BoardState.GetRegion(aSection.RegionId) : null;
        return tRegion != null && tRegion.GetRootRegion() == GetRootRegion();
    }

    /// <summary>
    /// The empty board positions beside the sides of the feature's tiles that the feature reaches,
    /// once per open side: by the middle cell of a side (castles, roads) or any of its three border
    /// cells (fields).
    /// </summary>
    protected List<BoardPosition> GetOpenSides(bool aMiddleCellOnly)
    {
        List<BoardPosition> tOpenSides = new List<BoardPosition>();
        List<int> tKeys = new List<int>();
        foreach (TileRegionData tPart in _TileRegionData)
        {
            if (tKeys.Contains(tPart.m_TileDataKey))
            {
                continue;
            }
            tKeys.Add(tPart.m_TileDataKey);
            TileData tTile = Board.GetTileDataByID(tPart.m_TileDataKey);
            for (int tSide = 0; tSide < 4; tSide++)
            {
                BoardPosition tPosition = global::Board.GetNeighbourPosition(tTile.Position, (ETileEdge)tSide);
                if (Board.GetTileAt(tPosition) != null)
                {
                    continue;
                }
                List<TileSection> tCells = tTile.GetAllTileSection(TileData.GetOppositeEdge((ETileEdge)tSide));
                if (aMiddleCellOnly ? IsInRegion(tCells[1]) : tCells.Exists(IsInRegion))
                {
                    tOpenSides.Add(tPosition);
                }
            }
        }
        return tOpenSides;
    }

    public override List<BoardPosition> GetFreePositions()
    {
        List<BoardPosition> tPositions = new List<BoardPosition>();
        foreach (BoardPosition tPosition in GetOpenSides(RegionType != ERegion.Field))
        {
            if (!tPositions.Contains(tPosition))
            {
                tPositions.Add(tPosition);
            }
        }
        return tPositions;
    }

    public override int NumberOfOpenEdges()
    {
        return GetOpenSides(RegionType != ERegion.Field).Count;
    }

    public override int NumberTilesNeededToClose()
    {
        return GetFreePositions().Count;
    }

    public override bool IsOccupied()
    {
        return GetRootRegion()._Meeples.Count > 0;
    }

    public override void CompilePotentielPointsOnBoard()
    {
        m_PotentielScore = GetRegionScore(false);
    }

    public override void CompilePointsOnBoard(bool forceCompile = false)
    {
        m_ScoreOnBoard = GetRegionScore(!IsRegionClosed());
    }
}
