using System.Collections.Generic;

/// <summary>
/// A monastery (or garden): its tile and the eight around it; closed when all nine are placed.
/// </summary>
public class AbbeyRegion : Region
{
    public const int TILES_TO_CLOSE = 9;

    public override Region CreateRegionCopy(Board aBoard)
    {
        AbbeyRegion tCopy = new AbbeyRegion();
        tCopy.ResetRegion();
        return tCopy;
    }

    public override void CompilePotentielPointsOnBoard()
    {
        m_PotentielScore = TILES_TO_CLOSE;
    }

    public override void CompilePointsOnBoard(bool forceCompile = false)
    {
        m_ScoreOnBoard = GetRegionScore(true);
    }

    public override RegionReward EvaluateRegionRewards(bool aEndOfGame)
    {
        return new RegionReward() { PointsWon = GetRegionScore(aEndOfGame), m_ScoreType = EScoreType.Abbey };
    }

    /// <summary>
    /// One point for the monastery's tile and one per tile around it.
    /// </summary>
    public override int GetRegionScore(bool aEndOfGame)
    {
        return TILES_TO_CLOSE - GetFreePositions().Count;
    }

    public override bool IsOccupied()
    {
        return _Meeples.Count > 0;
    }

    public override bool IsRegionClosed()
    {
        return GetFreePositions().Count == 0;
    }

    /// <summary>
    /// The empty positions among the eight around the monastery's tile.
    /// </summary>
    public override List<BoardPosition> GetFreePositions()
    {
        List<BoardPosition> tFree = new List<BoardPosition>();
        BoardPosition tCenter = Board.GetTileDataByID(_TileRegionData[0].m_TileDataKey).Position;
        for (int x = -1; x <= 1; x++)
        {
            for (int y = -1; y <= 1; y++)
            {
                BoardPosition tPosition = new BoardPosition(tCenter.x + x, tCenter.y + y);
                if (Board.GetTileAt(tPosition) == null)
                {
                    tFree.Add(tPosition);
                }
            }
        }
        return tFree;
    }

    public override int NumberOfOpenEdges()
    {
        return GetFreePositions().Count;
    }

    public override int NumberTilesNeededToClose()
    {
        return GetFreePositions().Count;
    }

    /// <summary>
    /// Clears the monastery, so the region can be used again as a new one.
    /// </summary>
    public override void ToPool()
    {
        ResetRegion();
    }
}
