using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using allalor.carcassonne.input;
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

    // Every tile of the game by key, and the keys still to draw in order.
    Dictionary<int, TileData> m_TilesByKey = new Dictionary<int, TileData>();
    List<int> m_Deck = new List<int>();
    Dictionary<BoardPosition, GameObject> m_SelectionObjs = new Dictionary<BoardPosition, GameObject>();
    List<GameObject> m_TakeBackObjs = new List<GameObject>();
    List<GameObject> m_DeadSquares = new List<GameObject>();
    GameObject m_RotationObj;
    // Free position -> tiles left in the deck that fit there, and the board and deck sizes counted.
    Dictionary<BoardPosition, int> m_PossibleTilesCountByPos = new Dictionary<BoardPosition, int>();
    int m_PossibilitiesKey = -1;
    // The mark of each slot; a hidden mark leaves its slot, so a slot's children are its pieces
    // (TileData.GetMeepleSlotsUsed counts them).
    static ConditionalWeakTable<MeepleSlot, GameObject> s_SlotObjs = new ConditionalWeakTable<MeepleSlot, GameObject>();
    List<MeepleSlot> m_ShownSlotObjs = new List<MeepleSlot>();
    // Tiles the dragon has been on in this dragon phase, before its current move.
    List<BoardPosition> m_DragonVisited = new List<BoardPosition>();
    List<GameObject> m_DragonHistoryFXObjs = new List<GameObject>();
    PathRequestManager m_PathRequestManager;

    public Board()
    {
        BoardState = new BoardState();
        m_RegionViewerImage = new Texture2D[GameManager.MAX_PLAYERS];
        m_RegionViewerTiling = new float[GameManager.MAX_PLAYERS];
    }

    /// <summary>
    /// Sets up a game's board: its tiles, the start tile in the middle (rotation Top) and the deck
    /// drawn in the order of aTileList. The board is large enough for a line of every tile from
    /// the middle in any direction.
    /// </summary>
    public void Init(List<TileData> aTiles, List<int> aTileList)
    {
        foreach (TileData tTile in aTiles)
        {
            m_TilesByKey[tTile.m_Key] = tTile;
        }
        m_Deck.AddRange(aTileList);
        TotalGameTiles = aTileList.Count + 1;
        m_TileContainer = new TileData[2 * TotalGameTiles + 1, 2 * TotalGameTiles + 1];

        TileData tStart = aTiles.Find(t => t.IsStartingTile);
        tStart.Rotation = ETileEdge.Top;
        HypotheticalSetCurrentTilePos(tStart, new BoardPosition(TotalGameTiles, TotalGameTiles));
        Tile.PlaceTile(tStart, this);
        LastTilePlaced = tStart;
        PlayedTiles.Add(tStart.m_Key);
        Tile tStartTile = MonoSingleton<TileManager>.Instance.GetTileInstance(tStart.m_Key);
        tStartTile.SetRotation(ETileEdge.Top, false);
        tStartTile.Hover(GetWorldPosition(tStart.Position));
        tStartTile.HoverToGround();

        TileLeftCount = m_Deck.Count;
        NumberTilesRemaining = TileLeftCount;
    }

    /// <summary>
    /// Draws the next tile of the deck that fits somewhere on the board; a tile that fits nowhere is
    /// put out of the game. False when the deck is empty.
    /// </summary>
    public bool DrawNextTile()
    {
        CurrentTile = null;
        CurrentTileData = null;
        while (m_Deck.Count > 0 && CurrentTileData == null)
        {
            TileData tTile = m_TilesByKey[m_Deck[0]];
            m_Deck.RemoveAt(0);
            if (GetTileConnections(tTile).Count > 0)
            {
                CurrentTileData = tTile;
                CurrentTile = MonoSingleton<TileManager>.Instance.GetTileInstance(tTile.m_Key);
            }
        }
        TileLeftCount = m_Deck.Count;
        NumberTilesRemaining = TileLeftCount + (CurrentTileData != null ? 1 : 0);
        return CurrentTileData != null;
    }

    public TileData GetTileAt(BoardPosition aPosition)
    {
        TileData tTile;
        TileGrid.TryGetValue(aPosition, out tTile);
        return tTile;
    }

    public static BoardPosition GetNeighbourPosition(BoardPosition aPosition, ETileEdge aSide)
    {
        switch (aSide)
        {
            case ETileEdge.Top:
                return new BoardPosition(aPosition.x, aPosition.y + 1);
            case ETileEdge.Left:
                return new BoardPosition(aPosition.x - 1, aPosition.y);
            case ETileEdge.Bottom:
                return new BoardPosition(aPosition.x, aPosition.y - 1);
            default:
                return new BoardPosition(aPosition.x + 1, aPosition.y);
        }
    }

    public static Vector3 GetWorldPosition(BoardPosition aPosition)
    {
        return new Vector3(aPosition.x, 0f, aPosition.y);
    }

    /// <summary>
    /// True when aTile, turned to aRotation, matches every placed tile beside aPosition and has at
    /// least one.
    /// </summary>
    bool CanPlaceTile(TileData aTile, BoardPosition aPosition, ETileEdge aRotation)
    {
        BoardPosition tPosition = aTile.Position;
        ETileEdge tRotation = aTile.Rotation;
        aTile.Position = aPosition;
        aTile.Rotation = aRotation;
        bool tHasNeighbour = false;
        bool tFits = true;
        for (int tSide = 0; tSide < 4 && tFits; tSide++)
        {
            TileData tNeighbour = GetTileAt(GetNeighbourPosition(aPosition, (ETileEdge)tSide));
            if (tNeighbour != null)
            {
                tHasNeighbour = true;
                tFits = aTile.CanConnect(tNeighbour);
            }
        }
        aTile.Position = tPosition;
        aTile.Rotation = tRotation;
        return tHasNeighbour && tFits;
    }

    List<BoardPosition> GetAllFreePositions()
    {
        List<BoardPosition> tFree = new List<BoardPosition>();
        foreach (BoardPosition tPosition in TileGrid.Keys)
        {
            foreach (BoardPosition tNext in GetAllAdjacentFreePositions(this, tPosition))
            {
                if (!tFree.Contains(tNext))
                {
                    tFree.Add(tNext);
                }
            }
        }
        return tFree;
    }

    /// <summary>
    /// The free positions where aTile fits, each with the rotations that fit there.
    /// </summary>
    List<TileConnection> GetTileConnections(TileData aTile)
    {
        List<TileConnection> tConnections = new List<TileConnection>();
        foreach (BoardPosition tPosition in GetAllFreePositions())
        {
            TileConnection tConnection = new TileConnection();
            tConnection.m_Pos = tPosition;
            for (int r = 0; r < 4; r++)
            {
                if (CanPlaceTile(aTile, tPosition, (ETileEdge)r))
                {
                    tConnection.m_Rotation.Add((ETileEdge)r);
                }
            }
            if (tConnection.m_Rotation.Count > 0)
            {
                tConnections.Add(tConnection);
            }
        }
        return tConnections;
    }

    static GameObject CreateSelectableObj(string aName, EInputSelectionOrder aOrder)
    {
        GameObject tObj = new GameObject(aName);
        ClickDetector tDetector = tObj.AddComponent<ClickDetector>();
        tDetector.SelectionOrder = aOrder;
        tDetector.TargetObject = tObj;
        return tObj;
    }

    /// <summary>
    /// Shows a selection square on a free position where the drawn tile can go.
    /// </summary>
    public void AddSelectionObj(BoardPosition aPosition)
    {
        if (IsSelectioSquareExist(aPosition))
        {
            return;
        }
        GameObject tObj = CreateSelectableObj("SelectionSquare", EInputSelectionOrder.TilePlacement);
        tObj.AddComponent<SelectionSquare>().Position = aPosition;
        tObj.transform.position = GetWorldPosition(aPosition);
        m_SelectionObjs[aPosition] = tObj;
    }

    public GameObject GetSelectionObj(BoardPosition aPosition)
    {
        GameObject tObj;
        m_SelectionObjs.TryGetValue(aPosition, out tObj);
        return tObj;
    }

    public void RemoveSelectionObj(GameObject aSelectionObj)
    {
        if (aSelectionObj == null)
        {
            return;
        }
        m_SelectionObjs.Remove(aSelectionObj.GetComponent<SelectionSquare>().Position);
        UnityEngine.Object.Destroy(aSelectionObj);
    }

    public bool IsSelectioSquareExist(BoardPosition aPosition)
    {
        return m_SelectionObjs.ContainsKey(aPosition);
    }

    public void ReturnAllSelectionObjsToPool()
    {
        foreach (GameObject tObj in m_SelectionObjs.Values)
        {
            UnityEngine.Object.Destroy(tObj);
        }
        m_SelectionObjs.Clear();
    }

    /// <summary>
    /// The rotation control over the drawn tile; a touch on it turns the tile.
    /// </summary>
    public void ShowRotationObj(bool aShow)
    {
        if (m_RotationObj == null)
        {
            m_RotationObj = CreateSelectableObj("RotationObj", EInputSelectionOrder.TileRotation);
        }
        m_RotationObj.SetActive(aShow && CurrentTile != null);
        if (CurrentTile != null)
        {
            m_RotationObj.transform.position = CurrentTile.transform.position;
        }
    }

    public GameObject GetRotationObj()
    {
        return m_RotationObj;
    }

    /// <summary>
    /// Shows (or hides) the marks of the slots where the player can put a meeple.
    /// </summary>
    public void SetActiveMeepleSlotObj(bool aActive, CarcPlayer aPlayer)
    {
        if (CurrentTileData == null)
        {
            return;
        }
        if (aActive)
        {
            UpdateMeepleSlotObj(aPlayer, MonoSingleton<GameManager>.Instance.Game.HUD.SelectedType);
            return;
        }
        HideSlotObjs();
    }

    /// <summary>
    /// The mark a touch selects a meeple slot by, made when first asked for (its ClickDetector's
    /// target is a child of the slot while it is shown).
    /// </summary>
    public static GameObject GetSlotObj(MeepleSlot aSlot)
    {
        return s_SlotObjs.GetValue(aSlot, s =>
        {
            GameObject tObj = CreateSelectableObj("MeepleSlotObj", EInputSelectionOrder.PlaceMeeple);
            tObj.SetActive(false);
            return tObj;
        });
    }

    void SetSlotObjActive(MeepleSlot aSlot, bool aActive)
    {
        GameObject tObj = GetSlotObj(aSlot);
        tObj.SetActive(aActive);
        tObj.transform.SetParent(aActive ? aSlot.transform : null, false);
        if (aActive)
        {
            m_ShownSlotObjs.Add(aSlot);
        }
    }

    void HideSlotObjs()
    {
        foreach (MeepleSlot tSlot in m_ShownSlotObjs.ToArray())
        {
            SetSlotObjActive(tSlot, false);
        }
        m_ShownSlotObjs.Clear();
    }

    /// <summary>
    /// Marks the drawn tile's free slots that take aMeepleType (any type the player has left for
    /// None), and the slot holding the meeple placed this turn; the fairy's slots beside the
    /// player's followers, and with a portal the free slots of every tile.
    /// </summary>
    public void UpdateMeepleSlotObj(CarcPlayer aPlayer, EMeepleType aMeepleType)
    {
        if (CurrentTileData == null)
        {
            return;
        }
        HideSlotObjs();
        List<MeepleSlot> tShared = new List<MeepleSlot>();
        List<MeepleSlot> tNotShared = new List<MeepleSlot>();
        List<MeepleSlot> tFree = Tile.GetFreeMeepleSlot(CurrentTileData, this, ref tShared, ref tNotShared);
        List<MeepleSlot> tSlots = new List<MeepleSlot>(CurrentTileData.m_MeepleSlot);
        if (aMeepleType == EMeepleType.Fairy)
        {
            tFree = GetFreeFairyMeepleSlots(aPlayer);
            tSlots = tFree;
        }
        else if (CurrentTileData.SpecialTileType == ETileSpecialType.Portal)
        {
            foreach (int tKey in PlayedTiles)
            {
                List<MeepleSlot> tOther = Tile.GetFreeMeepleSlot(GetTileDataByID(tKey), this, ref tShared, ref tNotShared, true);
                tFree.AddRange(tOther);
                tSlots.AddRange(tOther);
            }
            tFree.AddRange(Tile.GetFreeMeepleSlot(CurrentTileData, this, ref tShared, ref tNotShared));
        }
        foreach (MeepleSlot tSlot in tSlots)
        {
            bool tUsable = tFree.Contains(tSlot) || tShared.Contains(tSlot) || tNotShared.Contains(tSlot) || (tSlot.MeepleData != null && tSlot.MeepleData.Owner == aPlayer && tSlot.MeepleSlotType != EMeepleSlotType.Dragon);
            bool tTakes = aMeepleType == EMeepleType.None ? aPlayer.CanPlayOnSpecificMeepleSlot(tSlot.MeepleType).Count > 0 : tSlot.AcceptMeepleType(aMeepleType);
            if (tUsable && tTakes)
            {
                SetSlotObjActive(tSlot, true);
            }
        }
    }

    /// <summary>
    /// Shows take-back marks on the given slots, or removes them all.
    /// </summary>
    void SetTakeBackObjs(bool aActive, List<MeepleSlot> aSlots)
    {
        foreach (GameObject tObj in m_TakeBackObjs)
        {
            UnityEngine.Object.Destroy(tObj);
        }
        m_TakeBackObjs.Clear();
        if (!aActive)
        {
            return;
        }
        foreach (MeepleSlot tSlot in aSlots)
        {
            GameObject tObj = CreateSelectableObj("TakeBackObj", EInputSelectionOrder.TakeBackMeeple);
            tObj.transform.SetParent(tSlot.transform, false);
            m_TakeBackObjs.Add(tObj);
        }
    }

    public void SetActiveAbbotTakeBack(bool aActive, CarcAgent aAgent)
    {
        SetTakeBackObjs(aActive, aActive ? new List<MeepleSlot>() { aAgent.MeepleSlotWithAbbot } : null);
    }

    public void SetActivePrincessMeepleTakeBack(bool aActive, CarcAgent aAgent)
    {
        SetTakeBackObjs(aActive, aActive ? GetPrincessTakeBackMeeples(CurrentTileData).ConvertAll(m => m.MeepleSlot) : null);
    }

    public void SetActiveGingerMeepleSlotObj(bool aActive)
    {
        HideSlotObjs();
        if (aActive)
        {
            foreach (MeepleSlot tSlot in GetFreeGingerMeepleSlots(false))
            {
                SetSlotObjActive(tSlot, true);
            }
        }
    }

    /// <summary>
    /// Marks the dragon slots of the tiles the dragon can move to (a touch selects one).
    /// </summary>
    public void SetActiveDragonMovementIndicators(bool aActive)
    {
        HideSlotObjs();
        if (aActive)
        {
            foreach (BoardPosition tPosition in GetAvailableDragonMoves())
            {
                SetSlotObjActive(GetDragonSlot(GetTileAt(tPosition)), true);
            }
        }
    }

    public void UpdateDragonMovementIndicators()
    {
        SetActiveDragonMovementIndicators(true);
    }

    /// <summary>
    /// Leaves the dragon's trail on a tile it left during the dragon phase, in the mover's colour.
    /// </summary>
    public void AddDragonHistoryFXObj(BoardPosition aPosition, TileDragonHistoryFXData aFXData)
    {
        GameObject tObj = new GameObject("DragonHistoryFX");
        tObj.transform.position = GetWorldPosition(aPosition);
        m_DragonHistoryFXObjs.Add(tObj);
    }

    public static MeepleSlot GetDragonSlot(TileData aTileData)
    {
        return aTileData.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Dragon);
    }

    /// <summary>
    /// Before each move of the dragon phase: the tiles left count as visited, the move starts from
    /// the dragon's tile (m_DragonPath) and the routes of at most aMovesLeft steps from there are
    /// found (m_AllDragonPaths, by PathId). A new phase forgets the last phase's tiles and trail.
    /// </summary>
    public void PrepareDragonMove(int aMovesLeft, bool aNewPhase)
    {
        if (aNewPhase)
        {
            m_DragonVisited.Clear();
            m_DragonPath.Clear();
            foreach (GameObject tObj in m_DragonHistoryFXObjs)
            {
                UnityEngine.Object.Destroy(tObj);
            }
            m_DragonHistoryFXObjs.Clear();
        }
        m_DragonVisited.AddRange(m_DragonPath);
        m_DragonPath.Clear();
        m_DragonPath.Add(m_Dragon.MeepleSlot.TileDataRef.Position);
        if (m_PathRequestManager == null)
        {
            GameObject tObj = new GameObject("BoardPathfinding");
            m_PathRequestManager = tObj.AddComponent<PathRequestManager>();
            tObj.AddComponent<BoardPathfinding>();
        }
        PathRequest tRequest = new PathRequest();
        tRequest.requestType = PathRequest.ERequestType.EmptyTilePath;
        tRequest.board = this;
        tRequest.pathStart = m_DragonPath[0];
        tRequest.depth = aMovesLeft;
        tRequest.callback = SetDragonPaths;
        m_PathRequestManager.RequestPaths(tRequest, m_DragonVisited);
    }

    /// <summary>
    /// The found routes as dragon paths: the branching points shared by the routes, and each
    /// player's pieces the dragon would take on the way (counted against them).
    /// </summary>
    void SetDragonPaths(List<BoardPosition[]> aPaths)
    {
        m_AllDragonPaths = new List<DragonPath>();
        Dictionary<string, List<BoardPosition>> tNextByPrefix = new Dictionary<string, List<BoardPosition>>();
        foreach (BoardPosition[] tPath in aPaths)
        {
            string tPrefix = "";
            for (int i = 0; i + 1 < tPath.Length; i++)
            {
                tPrefix += tPath[i].x + "," + tPath[i].y + ";";
                if (!tNextByPrefix.ContainsKey(tPrefix))
                {
                    tNextByPrefix[tPrefix] = new List<BoardPosition>();
                }
                tNextByPrefix[tPrefix].AddUnique(tPath[i + 1]);
            }
        }
        CarcGameInfo tInfo = MonoSingleton<GameManager>.Instance.GameInfo;
        foreach (BoardPosition[] tPath in aPaths)
        {
            DragonPath tDragonPath = new DragonPath();
            tDragonPath.PathId = m_AllDragonPaths.Count;
            tDragonPath.m_CalculatedPath.AddRange(tPath);
            string tPrefix = "";
            for (int i = 0; i + 1 < tPath.Length; i++)
            {
                tPrefix += tPath[i].x + "," + tPath[i].y + ";";
                if (tNextByPrefix[tPrefix].Count > 1)
                {
                    tDragonPath.m_IntersectionByIndex[i] = tPath[i];
                }
            }
            foreach (int tId in tInfo.GetLocalPlayerIdList())
            {
                CarcPlayer tPlayer = tInfo.GetCarcPlayer(tId);
                tDragonPath.m_ScoreAjustement[tPlayer] = 0f;
                for (int i = 1; i < tPath.Length; i++)
                {
                    tDragonPath.m_ScoreAjustement[tPlayer] -= GetTileAt(tPath[i]).m_MeepleSlot.FindAll(s => s.MeepleData != null && s.MeepleData.Owner == tPlayer && s.MeepleSlotType != EMeepleSlotType.Dragon).Count;
                }
            }
            m_AllDragonPaths.Add(tDragonPath);
        }
    }

    public TileData GetTileDataByID(int aTileKey)
    {
        TileData tTile;
        m_TilesByKey.TryGetValue(aTileKey, out tTile);
        return tTile;
    }

    /// <summary>
    /// The scene tile of the board's tile with that name (a tile data name, as tutorials give it),
    /// or null.
    /// </summary>
    public Tile GetTileByName(string aTileName)
    {
        foreach (TileData tTile in TileGrid.Values)
        {
            if (tTile.m_Name == aTileName)
            {
                return MonoSingleton<TileManager>.Instance.GetTileInstance(tTile.m_Key);
            }
        }
        return null;
    }

    public List<TileData> GetAllRemainingTiles(bool aIncludeCurrentTile)
    {
        List<TileData> tTiles = new List<TileData>();
        if (aIncludeCurrentTile && CurrentTileData != null)
        {
            tTiles.Add(CurrentTileData);
        }
        foreach (int tKey in m_Deck)
        {
            tTiles.Add(m_TilesByKey[tKey]);
        }
        return tTiles;
    }

    public bool HasPossibleConnection(TileData aTileData, List<BoardPosition> aPositions)
    {
        foreach (BoardPosition tPosition in aPositions)
        {
            for (int r = 0; r < 4; r++)
            {
                if (CanPlaceTile(aTileData, tPosition, (ETileEdge)r))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public int GetPossibleTilesCount(BoardPosition aPosition)
    {
        List<BoardPosition> tPositions = new List<BoardPosition>() { aPosition };
        return GetAllRemainingTiles(false).FindAll(t => HasPossibleConnection(t, tPositions)).Count;
    }

    /// <summary>
    /// Counts, for every free position, the tiles left in the deck that fit there; counted again
    /// only when the board or the deck changed since, or when forced.
    /// </summary>
    public void UpdateAllTilePositionPossibilities(bool aForce)
    {
        if (!aForce && m_PossibilitiesKey == TileGrid.Count * 1000 + m_Deck.Count)
        {
            return;
        }
        m_PossibilitiesKey = TileGrid.Count * 1000 + m_Deck.Count;
        m_PossibleTilesCountByPos.Clear();
        foreach (BoardPosition tPosition in GetAllFreePositions())
        {
            m_PossibleTilesCountByPos[tPosition] = GetPossibleTilesCount(tPosition);
        }
    }

    /// <summary>
    /// The chance that a free position is never filled: the share of the tiles left that do not fit
    /// there (1 when none is left).
    /// </summary>
    public void UpdateChanceToBlockPosition()
    {
        m_ChanceToBlockPos.Clear();
        foreach (KeyValuePair<BoardPosition, int> tPair in m_PossibleTilesCountByPos)
        {
            m_ChanceToBlockPos[tPair.Key] = m_Deck.Count == 0 ? 1f : 1f - (float)tPair.Value / m_Deck.Count;
        }
    }

    /// <summary>
    /// The same for one position, counted now (a board copy after a tile is placed beside it).
    /// </summary>
    public void UpdateChanceToBlockPosition(BoardPosition aPosition)
    {
        m_ChanceToBlockPos[aPosition] = m_Deck.Count == 0 ? 1f : 1f - (float)GetPossibleTilesCount(aPosition) / m_Deck.Count;
    }

    /// <summary>
    /// A copy for the AI's simulations: its own grid, deck, block chances and regions. Tiles and
    /// their meeple slots are shared with this board, so the AI puts copies of tiles on it.
    /// </summary>
    public Board CreateCopy()
    {
        Board tCopy = new Board();
        tCopy.IsDeepCopy = true;
        tCopy.TileGrid = new Dictionary<BoardPosition, TileData>(TileGrid);
        tCopy.m_TileContainer = (TileData[,])m_TileContainer.Clone();
        tCopy.PlayedTiles.AddRange(PlayedTiles);
        tCopy.CurrentTile = CurrentTile;
        tCopy.CurrentTileData = CurrentTileData;
        tCopy.LastTilePlaced = LastTilePlaced;
        tCopy.m_LastMeepleSlotPlaced = m_LastMeepleSlotPlaced;
        tCopy.m_Fairy = m_Fairy;
        tCopy.m_Dragon = m_Dragon;
        tCopy.m_Ginger = m_Ginger;
        tCopy.m_DragonPath.AddRange(m_DragonPath);
        tCopy.m_AllDragonPaths = m_AllDragonPaths;
        tCopy.m_DragonVisited = m_DragonVisited;
        tCopy.m_ChanceToBlockPos = new Dictionary<BoardPosition, float>(m_ChanceToBlockPos);
        tCopy.NumberTilesRemaining = NumberTilesRemaining;
        tCopy.TileLeftCount = TileLeftCount;
        tCopy.TotalGameTiles = TotalGameTiles;
        tCopy.m_TilesByKey = new Dictionary<int, TileData>(m_TilesByKey);
        tCopy.m_Deck.AddRange(m_Deck);
        tCopy.BoardState = BoardState.CreateCopy(tCopy);
        return tCopy;
    }

    public List<TileConnection> GetNextTileAvailableConnections()
    {
        return CurrentTileData != null ? GetTileConnections(CurrentTileData) : new List<TileConnection>();
    }

    /// <summary>
    /// Shows the drawn tile over aPosition, turned to aRotation; it is put on the board when the
    /// turn moves on to the meeple step.
    /// </summary>
    public void TryToPlaceTile(BoardPosition aPosition, ETileEdge aRotation, Action aOnPlaced = null)
    {
        CurrentTileData.Position = new BoardPosition(aPosition.x, aPosition.y);
        CurrentTile.SetRotation(aRotation, false);
        CurrentTile.Hover(GetWorldPosition(aPosition));
        if (aOnPlaced != null)
        {
            aOnPlaced();
        }
    }

    public void SetCurrentTilePos(BoardPosition aPosition, ETileEdge aRotation, Action aOnDone)
    {
        TryToPlaceTile(aPosition, aRotation, aOnDone);
    }

    /// <summary>
    /// Puts a tile in the grid at aPosition (its regions are made by Tile.PlaceTile).
    /// </summary>
    public void HypotheticalSetCurrentTilePos(TileData aTileData, BoardPosition aPosition)
    {
        aTileData.Position = aPosition;
        TileGrid[aPosition] = aTileData;
        if (IsDeepCopy)
        {
            m_TilesByKey[aTileData.m_Key] = aTileData;
        }
        m_TileContainer[aPosition.x, aPosition.y] = aTileData;
    }

    public void RemoveTileFromBoard(TileData aTileData)
    {
        TileGrid.Remove(aTileData.Position);
        m_TileContainer[aTileData.Position.x, aTileData.Position.y] = null;
    }

    /// <summary>
    /// Marks the free positions where no tile left in the deck fits any more, with the drawn tile
    /// counted where it is shown.
    /// </summary>
    public void CheckTemporaryDeadTile()
    {
        foreach (GameObject tObj in m_DeadSquares)
        {
            UnityEngine.Object.Destroy(tObj);
        }
        m_DeadSquares.Clear();
        bool tShown = CurrentTileData.Position != null && GetTileAt(CurrentTileData.Position) == null;
        if (tShown)
        {
            HypotheticalSetCurrentTilePos(CurrentTileData, CurrentTileData.Position);
        }
        List<TileData> tRemaining = GetAllRemainingTiles(false);
        foreach (BoardPosition tPosition in GetAllFreePositions())
        {
            List<BoardPosition> tPositions = new List<BoardPosition>() { tPosition };
            if (!tRemaining.Exists(t => HasPossibleConnection(t, tPositions)))
            {
                GameObject tObj = new GameObject("DeadSquare");
                tObj.AddComponent<DeadSquare>().Position = tPosition;
                tObj.transform.position = GetWorldPosition(tPosition);
                m_DeadSquares.Add(tObj);
            }
        }
        if (tShown)
        {
            RemoveTileFromBoard(CurrentTileData);
        }
    }

    public bool CanPlaceMeepleOnCurrentTile(CarcPlayer aPlayer)
    {
        List<MeepleSlot> tShared = new List<MeepleSlot>();
        List<MeepleSlot> tNotShared = new List<MeepleSlot>();
        List<MeepleSlot> tFree = Tile.GetFreeMeepleSlot(CurrentTileData, this, ref tShared, ref tNotShared);
        foreach (KeyValuePair<EMeepleType, MeepleQuantity> tMeeples in aPlayer.MeeplesLeft)
        {
            if (tMeeples.Key != EMeepleType.Fairy && tMeeples.Value > 0 && Tile.CanPlaceMeeple(tMeeples.Key, tFree, tShared, tNotShared))
            {
                return true;
            }
        }
        return false;
    }

    public bool CanPlaceFairy(CarcPlayer aPlayer)
    {
        return aPlayer.HasMeepleTypeAvailable(EMeepleType.Fairy) && GetFreeFairyMeepleSlots(aPlayer).Count > 0;
    }

    public bool CanPrincessTakeBack()
    {
        return MonoSingleton<GameManager>.Instance.GameInfo.GameVersions.HasFlag(EGameVersion.PrincessAndDragon) && GetPrincessTakeBackMeeples(CurrentTileData).Count > 0;
    }

    public bool CanPlaceGingerMeeple()
    {
        return GetFreeGingerMeepleSlots(false).Count > 0;
    }

    /// <summary>
    /// The princess of a tile's castle (its section with a pennant and shield) may send home one of
    /// the knights of that castle.
    /// </summary>
    public List<MeepleData> GetPrincessTakeBackMeeples(TileData aTileData)
    {
        List<MeepleData> tMeeples = new List<MeepleData>();
        foreach (MeepleSlot tSlot in aTileData.m_MeepleSlot)
        {
            TileSection tSection = Tile.GetSection(aTileData, tSlot.m_AssociatedRegion);
            Region tRegion = BoardState.GetRegion(tSection.RegionId);
            if (tSlot.MeepleSlotType != EMeepleSlotType.Castle || !tSection.HasType(ETileSectionType.CastleWithPennantAndShield) || tRegion == null)
            {
                continue;
            }
            foreach (MeepleData tMeeple in tRegion.GetRootRegion()._Meeples)
            {
                if (tMeeple.MeepleSlot != null && tMeeple.MeepleSlot.TileDataRef != aTileData && (tMeeple.MeepleType == EMeepleType.Follower || tMeeple.MeepleType == EMeepleType.BigFollower) && !tMeeples.Contains(tMeeple))
                {
                    tMeeples.Add(tMeeple);
                }
            }
        }
        return tMeeples;
    }

    /// <summary>
    /// The fairy goes beside one of the player's followers on the board (not where it stands).
    /// </summary>
    public List<MeepleSlot> GetFreeFairyMeepleSlots(CarcPlayer aPlayer)
    {
        List<MeepleSlot> tSlots = new List<MeepleSlot>();
        foreach (TileData tTile in TileGrid.Values)
        {
            foreach (MeepleSlot tSlot in tTile.m_MeepleSlot)
            {
                MeepleData tMeeple = tSlot.MeepleData;
                if (tMeeple != null && tMeeple.Owner == aPlayer && (tMeeple.MeepleType == EMeepleType.Follower || tMeeple.MeepleType == EMeepleType.BigFollower || tMeeple.MeepleType == EMeepleType.Abbot) && (m_Fairy == null || m_Fairy.MeepleSlot != tSlot))
                {
                    tSlots.Add(tSlot);
                }
            }
        }
        return tSlots;
    }

    /// <summary>
    /// The ginger man goes on a free slot of an open castle he is not in.
    /// </summary>
    public List<MeepleSlot> GetFreeGingerMeepleSlots(bool aCastleOnly)
    {
        List<MeepleSlot> tSlots = new List<MeepleSlot>();
        Region tGingerRegion = m_Ginger != null && m_Ginger.MeepleSlot != null ? BoardState.GetRootRegionByMeepleSlot(m_Ginger.MeepleSlot) : null;
        foreach (TileData tTile in TileGrid.Values)
        {
            foreach (MeepleSlot tSlot in tTile.m_MeepleSlot)
            {
                if (!tSlot.AcceptMeepleType(EMeepleType.Ginger) || tSlot.MeepleData != null || (aCastleOnly && tSlot.MeepleSlotType != EMeepleSlotType.Castle))
                {
                    continue;
                }
                Region tRegion = BoardState.GetRootRegionByMeepleSlot(tSlot);
                if (tRegion != null && tRegion != tGingerRegion && !tRegion.IsRegionClosed())
                {
                    tSlots.Add(tSlot);
                }
            }
        }
        return tSlots;
    }

    /// <summary>
    /// The tiles beside aIntersection (the dragon's tile) the dragon may enter: not on aPathSoFar
    /// (its move so far), not visited in this phase, not the fairy's.
    /// </summary>
    public List<BoardPosition> GetAvailableDragonMoves(BoardPosition aIntersection = null, List<BoardPosition> aPathSoFar = null)
    {
        List<BoardPosition> tMoves = new List<BoardPosition>();
        if (m_Dragon == null)
        {
            return tMoves;
        }
        BoardPosition tFrom = aIntersection ?? m_Dragon.MeepleSlot.TileDataRef.Position;
        List<BoardPosition> tPath = aPathSoFar ?? m_DragonPath;
        foreach (BoardPosition tNext in GetAllAdjacentBusyPositions(this, tFrom))
        {
            if (!tPath.Contains(tNext) && !m_DragonVisited.Contains(tNext) && (m_Fairy == null || !tNext.Equals(m_Fairy.MeepleSlot.TileDataRef.Position)))
            {
                tMoves.Add(tNext);
            }
        }
        return tMoves;
    }

    public static List<BoardPosition> GetAllAdjacentFreePositions(Board aBoard, BoardPosition aPosition)
    {
        return GetAdjacentPositions(aBoard, aPosition, false);
    }

    public static List<BoardPosition> GetAllAdjacentBusyPositions(Board aBoard, BoardPosition aPosition)
    {
        return GetAdjacentPositions(aBoard, aPosition, true);
    }

    /// <summary>
    /// The four neighbours of a position that hold a tile (aBusy) or none.
    /// </summary>
    static List<BoardPosition> GetAdjacentPositions(Board aBoard, BoardPosition aPosition, bool aBusy)
    {
        List<BoardPosition> tPositions = new List<BoardPosition>();
        for (int tSide = 0; tSide < 4; tSide++)
        {
            BoardPosition tNext = GetNeighbourPosition(aPosition, (ETileEdge)tSide);
            if ((aBoard.GetTileAt(tNext) != null) == aBusy)
            {
                tPositions.Add(tNext);
            }
        }
        return tPositions;
    }

    /// <summary>
    /// True when aTileData fits at a free position of the region (one of aPositions, when given):
    /// its edges there match the region's, so it continues it.
    /// </summary>
    public static bool CanTileConnectToRegion(TileData aTileData, Board aBoard, Region aRegion, List<BoardPosition> aPositions)
    {
        List<BoardPosition> tPositions = aRegion.GetFreePositions();
        if (aPositions != null)
        {
            tPositions = tPositions.FindAll(p => aPositions.Contains(p));
        }
        return aBoard.HasPossibleConnection(aTileData, tPositions);
    }
}
