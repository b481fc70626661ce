using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board of a game: the placed tiles by position, the drawn tile, the deck, the regions
/// (BoardState), the shared pieces (fairy, dragon, ginger man) and the selection objects shown to a
/// human; the AI plays on deep copies of it.
/// </summary>
public class Board
{
    // Region viewer art, by number of owners.
    public Texture2D[] m_RegionViewerImage;
    public float[] m_RegionViewerTiling;
    public Texture2D m_RegionViewerAlphaImageOneOwner;
    public Texture2D m_RegionViewerAlphaImageMultipleOwner;

    public Dictionary<BoardPosition, TileData> TileGrid = new Dictionary<BoardPosition, TileData>();
    // Placed tiles, indexed by board position.
    public TileData[,] m_TileContainer;
    public List<int> PlayedTiles = new List<int>();
    public Tile CurrentTile;
    public TileData CurrentTileData;
    public TileData LastTilePlaced;
    public MeepleSlot m_LastMeepleSlotPlaced;
    public BoardState BoardState;
    public bool IsDeepCopy;

    public MeepleData m_Fairy;
    public MeepleData m_Dragon;
    public MeepleData m_Ginger;
    public Region m_LastGingerRegion;
    public List<BoardPosition> m_DragonPath = new List<BoardPosition>();
    // Indexed by DragonPath.PathId.
    public List<DragonPath> m_AllDragonPaths = new List<DragonPath>();
    // Free position -> chance that the next tiles block it.
    public Dictionary<BoardPosition, float> m_ChanceToBlockPos = new Dictionary<BoardPosition, float>();

    public int NumberTilesRemaining;
    public int TileLeftCount;
    public int TotalGameTiles;

    public void AddSelectionObj(BoardPosition aPosition)
    {
        throw new System.NotImplementedException();
    }

    public GameObject GetSelectionObj(BoardPosition aPosition)
    {
        throw new System.NotImplementedException();
    }

    public void RemoveSelectionObj(GameObject aSelectionObj)
    {
        throw new System.NotImplementedException();
    }

    public bool IsSelectioSquareExist(BoardPosition aPosition)
    {
        throw new System.NotImplementedException();
    }

    public void ReturnAllSelectionObjsToPool()
    {
        throw new System.NotImplementedException();
    }

    public void ShowRotationObj(bool aShow)
    {
        throw new System.NotImplementedException();
    }

    public void SetActiveMeepleSlotObj(bool aActive, CarcPlayer aPlayer)
    {
        throw new System.NotImplementedException();
    }

    public void UpdateMeepleSlotObj(CarcPlayer aPlayer, EMeepleType aMeepleType)
    {
        throw new System.NotImplementedException();
    }

    public void SetActiveAbbotTakeBack(bool aActive, CarcAgent aAgent)
    {
        throw new System.NotImplementedException();
    }

    public void SetActivePrincessMeepleTakeBack(bool aActive, CarcAgent aAgent)
    {
        throw new System.NotImplementedException();
    }

    public void SetActiveGingerMeepleSlotObj(bool aActive)
    {
        throw new System.NotImplementedException();
    }

    public void SetActiveDragonMovementIndicators(bool aActive)
    {
        throw new System.NotImplementedException();
    }

    public void UpdateDragonMovementIndicators()
    {
        throw new System.NotImplementedException();
    }

    public void AddDragonHistoryFXObj(BoardPosition aPosition, TileDragonHistoryFXData aFXData)
    {
        throw new System.NotImplementedException();
    }

    public TileData GetTileDataByID(int aTileKey)
    {
        throw new System.NotImplementedException();
    }

    public Tile GetTileByName(string aTileName)
    {
        throw new System.NotImplementedException();
    }

    public List<TileData> GetAllRemainingTiles(bool aIncludeCurrentTile)
    {
        throw new System.NotImplementedException();
    }

    public bool HasPossibleConnection(TileData aTileData, List<BoardPosition> aPositions)
    {
        throw new System.NotImplementedException();
    }

    public int GetPossibleTilesCount(BoardPosition aPosition)
    {
        throw new System.NotImplementedException();
    }

    public void UpdateAllTilePositionPossibilities(bool aForce)
    {
        throw new System.NotImplementedException();
    }

    public void UpdateChanceToBlockPosition()
    {
        throw new System.NotImplementedException();
    }

    public List<TileConnection> GetNextTileAvailableConnections()
    {
        throw new System.NotImplementedException();
    }

    public void TryToPlaceTile(BoardPosition aPosition, ETileEdge aRotation, Action aOnPlaced = null)
    {
        throw new System.NotImplementedException();
    }

    public void SetCurrentTilePos(BoardPosition aPosition, ETileEdge aRotation, Action aOnDone)
    {
        throw new System.NotImplementedException();
    }

    public void HypotheticalSetCurrentTilePos(TileData aTileData, BoardPosition aPosition)
    {
        throw new System.NotImplementedException();
    }

    public void RemoveTileFromBoard(TileData aTileData)
    {
        throw new System.NotImplementedException();
    }

    public void CheckTemporaryDeadTile()
    {
        throw new System.NotImplementedException();
    }

    public bool CanPlaceMeepleOnCurrentTile(CarcPlayer aPlayer)
    {
        throw new System.NotImplementedException();
    }

    public bool CanPlaceFairy(CarcPlayer aPlayer)
    {
        throw new System.NotImplementedException();
    }

    public bool CanPrincessTakeBack()
    {
        throw new System.NotImplementedException();
    }

    public bool CanPlaceGingerMeeple()
    {
        throw new System.NotImplementedException();
    }

    public List<MeepleData> GetPrincessTakeBackMeeples(TileData aTileData)
    {
        throw new System.NotImplementedException();
    }

    public List<MeepleSlot> GetFreeFairyMeepleSlots(CarcPlayer aPlayer)
    {
        throw new System.NotImplementedException();
    }

    public List<MeepleSlot> GetFreeGingerMeepleSlots(bool aCastleOnly)
    {
        throw new System.NotImplementedException();
    }

    public List<BoardPosition> GetAvailableDragonMoves(BoardPosition aIntersection = null, List<BoardPosition> aPathSoFar = null)
    {
        throw new System.NotImplementedException();
    }

    public static List<BoardPosition> GetAllAdjacentFreePositions(Board aBoard, BoardPosition aPosition)
    {
        throw new System.NotImplementedException();
    }

    public static List<BoardPosition> GetAllAdjacentBusyPositions(Board aBoard, BoardPosition aPosition)
    {
        throw new System.NotImplementedException();
    }

    public static bool CanTileConnectToRegion(TileData aTileData, Board aBoard, Region aRegion, List<BoardPosition> aPositions)
    {
        throw new System.NotImplementedException();
    }
}
