using System;
using System.Collections.Generic;

/// <summary>
/// The turn flow of a game: moves the current player's agent through the steps of a turn
/// (GAMEFLOW_STATE and the expansion steps) and hands the turn on until the game is over.
/// </summary>
public class GameFlow
{
    public Action OnMeeplePlacement;
    public Action OnMeepleTakeBack;
    public Action OnConfirmTilePlacement;
    public Action OnConfirmMeeplePlacement;
    public Action OnConfirmEndTurn;

    /// <summary>
    /// The end-of-game trade goods rewards for aResource: each player holding the most of it.
    /// </summary>
    public static List<Eppy.Tuple<CarcPlayer, RegionReward>> GetRegionRewardsForPlayersWithMostResources(ETradersResources aResource)
    {
        throw new System.NotImplementedException();
    }

    public bool IsGameOver()
    {
        throw new System.NotImplementedException();
    }

    public void StepDone()
    {
        throw new System.NotImplementedException();
    }

    public void TileClicked()
    {
        throw new System.NotImplementedException();
    }

    public void ConfirmPlacement()
    {
        throw new System.NotImplementedException();
    }

    public void ChooseMeepleType(EMeepleType aMeepleType, CarcAgent aAgent)
    {
        throw new System.NotImplementedException();
    }

    public void CancelPlaceMeeple()
    {
        throw new System.NotImplementedException();
    }
}
