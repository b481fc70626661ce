/*
 * Enumerates the kinds of AI action node under the Serializable attribute. None is pinned to -1,
 * so counting restarts after it and SetMeepleThreshold takes 0, with each later member one more.
 */
using System;


namespace NodeEditorFramework.Standard
{
    [Serializable]
    public enum EAIActionNodeType
    {
        /// <summary>
        /// Negative, so it cannot share a value with any real kind, since those all take 0 or
        /// above.
        /// </summary>
        None = -1,
        SetMeepleThreshold,
        SetAggressiveness,
        IncrementScorePerClosedOwnedFeature,
        IncrementScoreByValue,
        IncrementScoreForAddedTileToRegion,
        SetScore,
        SplitRegionOwnershipGained,
        IncreaseScoreCreateCityOwnField,
        IncreaseScoreCloseCityOwnField,
        IncreaseScoreCloseRegionEdge,
        CloseRegionEdge,
        MultiplyScoreByAggressiveness,
        TakeRegionOwnershipPointsGain,
        CloseSharedRegion,
        CloseToOwnedRegion,
        CloseToOpponentRegion,
        ReduceOpponentFromIncRegionScore,
        MeepleCalculationNode,
        PointsToOpponentsNode,
        GiveBasicPointsWonOrLost,
        GivePointsToNewFieldRegion,
        CreateNewOneTileRegionPoints,
        AbbeyAdjustmentNode,
        GardenAdjustmentNode,
        DeadTileToSelfAdjustmentNode,
        GivePointToGainEmptyToFeature,
        IncreasedDeadRegionAdjustementNode,
        ScoreAttackOpponentFeature,
        ScoreBlockOpponentFeature,
        IncreaseScoreWithOtherTile,
        AdjustScoreForRegion,
        CathedralNode,
        /// <summary>
        /// Last member, with value 32; adding a member above it renumbers every later one.
        /// </summary>
        InnsNode
    }
}
