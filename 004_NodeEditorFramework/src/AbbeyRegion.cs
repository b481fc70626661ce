using System.Collections.Generic;

/// <summary>
/// A monastery (or garden): its tile and the eight around it; closed when all nine are placed.
/// </summary>
public class AbbeyRegion : Region
{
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
}
