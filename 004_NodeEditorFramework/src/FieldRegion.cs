using System.Collections.Generic;

/// <summary>
/// A field: scored at the end of the game by the closed castles it touches, with the pig bonus; merges with the fields it joins.
/// </summary>
public class FieldRegion : MergeableRegion
{
    public List<Region> _ClosedCastle = new List<Region>();

    public override Region CreateRegionCopy(Board aBoard)
    {
        throw new System.NotImplementedException();
    }

    public override void CompilePotentielPointsOnBoard()
    {
        throw new System.NotImplementedException();
    }

    public override void CompilePointsOnBoard(bool forceCompile = false)
    {
        throw new System.NotImplementedException();
    }

    public override RegionReward EvaluateRegionRewards(bool aEndOfGame)
    {
        throw new System.NotImplementedException();
    }

    public override int GetRegionScore(bool aEndOfGame)
    {
        throw new System.NotImplementedException();
    }

    public override bool IsOccupied()
    {
        throw new System.NotImplementedException();
    }

    public override bool IsRegionClosed()
    {
        throw new System.NotImplementedException();
    }

    public override List<BoardPosition> GetFreePositions()
    {
        throw new System.NotImplementedException();
    }

    public override int NumberOfOpenEdges()
    {
        throw new System.NotImplementedException();
    }

    public override int NumberTilesNeededToClose()
    {
        throw new System.NotImplementedException();
    }

    public override void ToPool()
    {
        throw new System.NotImplementedException();
    }

    public bool HasPigMeepleInRootField(CarcPlayer aPlayer)
    {
        throw new System.NotImplementedException();
    }
}
