using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tile in the scene, carrying its TileData; the static members are the rules that put tiles and
/// meeples on a board and take them off, building, merging, closing and scoring the regions.
/// </summary>
public class Tile : MonoBehaviour
{
    // Scores the regions a placed tile closes.
    public static Action<Region> OnRegionClose;

    public TileData m_TileData;
    public List<OrientTowardsCam> m_OrientTowardsCams = new List<OrientTowardsCam>();
    public bool m_IsDropingToGround;

    public int TileUniqueId
    {
        get;
        private set;
    }

    public void SetRotation(ETileEdge aRotation, bool aAnimate)
    {
        throw new System.NotImplementedException();
    }

    public void HoverToGround()
    {
        throw new System.NotImplementedException();
    }

    public void OptimizeVisual(bool aOptimize)
    {
        throw new System.NotImplementedException();
    }

    public void ShowScoreFeedback(List<CarcPlayer> aOwners)
    {
        throw new System.NotImplementedException();
    }

    public static TileSection GetSection(TileData aTileData, Vector2 aCell)
    {
        throw new System.NotImplementedException();
    }

    public static void PlaceTile(TileData aTileData, Board aBoard)
    {
        throw new System.NotImplementedException();
    }

    public static void RemoveTile(TileData aTileData, Board aBoard)
    {
        throw new System.NotImplementedException();
    }

    public static void ConfirmTilePlacement(TileData aTileData, Board aBoard, MeepleSlot aMeepleSlot, MeepleData aMeeple, Action<Region> aOnRegionClose)
    {
        throw new System.NotImplementedException();
    }

    public static void PlaceMeeple(MeepleSlot aMeepleSlot, MeepleData aMeeple, Board aBoard)
    {
        throw new System.NotImplementedException();
    }

    public static void PlaceMeepleAfterConfirmTurn(Board aBoard, MeepleData aMeeple)
    {
        throw new System.NotImplementedException();
    }

    public static void MoveMeeple(Board aBoard, MeepleData aFrom, MeepleData aTo)
    {
        throw new System.NotImplementedException();
    }

    public static void MoveMeeple(Board aBoard, MeepleSlot aFrom, MeepleSlot aTo)
    {
        throw new System.NotImplementedException();
    }

    public static void TakeBackMeeple(Board aBoard, MeepleSlot aMeepleSlot, EMeepleType aMeepleType)
    {
        throw new System.NotImplementedException();
    }

    public static void TakeBackAbbot(Board aBoard, MeepleSlot aMeepleSlot)
    {
        throw new System.NotImplementedException();
    }

    public static void RemoveLastMeeple(Board aBoard)
    {
        throw new System.NotImplementedException();
    }

    public static Region FindRegionWithAbbot(Board aBoard, TileData aTileData)
    {
        throw new System.NotImplementedException();
    }

    public static List<MeepleSlot> GetFreeMeepleSlot(TileData aTileData, Board aBoard, ref List<MeepleSlot> aSharedFieldSlots, ref List<MeepleSlot> aNotSharedSlots, bool aIncludeOtherTiles = false)
    {
        throw new System.NotImplementedException();
    }

    public static bool CanPlaceMeeple(EMeepleType aMeepleType, List<MeepleSlot> aFreeSlots, List<MeepleSlot> aSharedFieldSlots, List<MeepleSlot> aNotSharedSlots)
    {
        throw new System.NotImplementedException();
    }

    public static bool HasMeepleInAnyAdjacentRegions(TileData aTileData, Board aBoard, Predicate<MeepleData> aMatch)
    {
        throw new System.NotImplementedException();
    }
}
