using System.Collections.Generic;

/// <summary>
/// A castle: scored by tiles and pennants, with the cathedral and trade goods rules; merges with the castles it joins.
/// </summary>
public class CastleRegion : MergeableRegion
{
    public int NumberOfCathedral;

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

    public int GetNumberOfCastleResources(ETradersResources aResource)
    {
        throw new System.NotImplementedException();
    }

    public float GetGingerBreadPoint(CarcPlayer aPlayer)
    {
        throw new System.NotImplementedException();
    }
}
