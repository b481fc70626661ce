using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tile in the scene, carrying its TileData; the static members are the rules that put tiles and
/// meeples on a board and take them off, building, merging, closing and scoring the regions.
/// </summary>
public class Tile : MonoBehaviour
{
    // Scores the regions a placed tile closes; at the end of the game, the regions left open.
    public static Action<Region> OnRegionClose = ScoreRegion;

    public TileData m_TileData;
    public List<OrientTowardsCam> m_OrientTowardsCams = new List<OrientTowardsCam>();
    public bool m_IsDropingToGround;

    // Height of a drawn tile above the board until it is put down.
    const float HOVER_HEIGHT = 0.3f;

    public int TileUniqueId
    {
        get;
        private set;
    }

    public void SetTileData(TileData aTileData)
    {
        m_TileData = aTileData;
        TileUniqueId = aTileData.m_Key;
        name = aTileData.m_Name + "_" + aTileData.m_Key;
    }

    public void SetRotation(ETileEdge aRotation, bool aAnimate)
    {
        m_TileData.Rotation = aRotation;
        transform.localRotation = Quaternion.Euler(0f, 90f * (int)aRotation, 0f);
    }

    /// <summary>
    /// Shows the tile above aPosition of the board, waiting to be put down.
    /// </summary>
    public void Hover(Vector3 aPosition)
    {
        gameObject.SetActive(true);
        transform.position = aPosition + Vector3.up * HOVER_HEIGHT;
    }

    public void HoverToGround()
    {
        transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
        m_IsDropingToGround = false;
    }

    public void OptimizeVisual(bool aOptimize)
    {
        foreach (OrientTowardsCam tOrient in m_OrientTowardsCams)
        {
            tOrient.enabled = !aOptimize;
        }
    }

    /// <summary>
    /// The owners' feedback over the tile of a scored region: the owners' colour on its slots.
    /// </summary>
    public void ShowScoreFeedback(List<CarcPlayer> aOwners)
    {
        foreach (MeepleSlot tSlot in m_TileData.m_MeepleSlot)
        {
            tSlot.DeactivateRegionViewer(true);
        }
    }

    /// <summary>
    /// The section at aCell, given as (column, row) of the unrotated grid.
    /// </summary>
    public static TileSection GetSection(TileData aTileData, Vector2 aCell)
    {
        return aTileData.m_TileGrid[(int)aCell.y].m_TileLine[(int)aCell.x];
    }

    /// <summary>
    /// Makes a region for each default region of a tile put on the board and joins it with the
    /// regions of the same kind on the neighbouring tiles; a field also learns the castles it touches.
    /// </summary>
    public static void PlaceTile(TileData aTileData, Board aBoard)
    {
        Dictionary<int, Region> tRegions = new Dictionary<int, Region>();
        for (int r = 0; r < TileData.GRIDLENGTH; r++)
        {
            for (int c = 0; c < TileData.GRIDLENGTH; c++)
            {
                TileSection tSection = aTileData.m_TileGrid[r].m_TileLine[c];
                if (tSection.DefaultRegionId <= 0)
                {
                    tSection.RegionId = 0;
                    continue;
                }
                Region tRegion;
                if (!tRegions.TryGetValue(tSection.DefaultRegionId, out tRegion))
                {
                    tRegion = CreateRegion(tSection, aBoard);
                    tRegions.Add(tSection.DefaultRegionId, tRegion);
                }
                tSection.RegionId = tRegion.GUID;
            }
        }

        foreach (KeyValuePair<int, Region> tPair in tRegions)
        {
            MeepleSlot tSlot = aTileData.m_MeepleSlot.Find(s => GetSection(aTileData, s.m_AssociatedRegion).DefaultRegionId == tPair.Key);
            tPair.Value.AddTileToRegion(aTileData.m_Key, tSlot);
        }

        // A field touches the castles whose cells lie beside its own in the grid.
        for (int r = 0; r < TileData.GRIDLENGTH; r++)
        {
            for (int c = 0; c < TileData.GRIDLENGTH; c++)
            {
                FieldRegion tField = aBoard.BoardState.GetRegion(aTileData.m_TileGrid[r].m_TileLine[c].RegionId) as FieldRegion;
                if (tField == null)
                {
                    continue;
                }
                if (r + 1 < TileData.GRIDLENGTH)
                {
                    tField.AddAdjacentCastle(aBoard.BoardState.GetRegion(aTileData.m_TileGrid[r + 1].m_TileLine[c].RegionId) as CastleRegion);
                }
                if (r > 0)
                {
                    tField.AddAdjacentCastle(aBoard.BoardState.GetRegion(aTileData.m_TileGrid[r - 1].m_TileLine[c].RegionId) as CastleRegion);
                }
                if (c + 1 < TileData.GRIDLENGTH)
                {
                    tField.AddAdjacentCastle(aBoard.BoardState.GetRegion(aTileData.m_TileGrid[r].m_TileLine[c + 1].RegionId) as CastleRegion);
                }
                if (c > 0)
                {
                    tField.AddAdjacentCastle(aBoard.BoardState.GetRegion(aTileData.m_TileGrid[r].m_TileLine[c - 1].RegionId) as CastleRegion);
                }
            }
        }

        // The three border cells of each side meet the three cells of the neighbour's facing side,
        // listed in the same board order by GetAllTileSection.
        for (int tSide = 0; tSide < 4; tSide++)
        {
            TileData tNeighbour = aBoard.GetTileAt(Board.GetNeighbourPosition(aTileData.Position, (ETileEdge)tSide));
            if (tNeighbour == null)
            {
                continue;
            }
            List<TileSection> tMine = aTileData.GetAllTileSection(TileData.GetOppositeEdge((ETileEdge)tSide));
            List<TileSection> tTheirs = tNeighbour.GetAllTileSection((ETileEdge)tSide);
            for (int i = 0; i < tMine.Count; i++)
            {
                MergeRegions(aBoard, tTheirs[i].RegionId, tMine[i].RegionId);
            }
        }
    }

    static Region CreateRegion(TileSection aSection, Board aBoard)
    {
        Region tRegion;
        if (aSection.HasType(ETileSectionType.Castle))
        {
            tRegion = new CastleRegion();
            tRegion.ResetRegion();
            ((CastleRegion)tRegion).NumberOfCathedral = aSection.HasType(ETileSectionType.Cathedral) ? 1 : 0;
            tRegion.RegionType = ERegion.Castle;
            tRegion.m_RegionMeepleSlotType = EMeepleSlotType.Castle;
        }
        else if (aSection.HasType(ETileSectionType.Road))
        {
            tRegion = new RoadRegion();
            tRegion.ResetRegion();
            ((RoadRegion)tRegion).NumberOnInns = aSection.HasType(ETileSectionType.Inn) ? 1 : 0;
            tRegion.RegionType = ERegion.Road;
            tRegion.m_RegionMeepleSlotType = EMeepleSlotType.Road;
        }
        else if (aSection.HasType(ETileSectionType.Abbey) || aSection.HasType(ETileSectionType.Garden))
        {
            bool tGarden = aSection.HasType(ETileSectionType.Garden);
            tRegion = new AbbeyRegion();
            tRegion.ResetRegion();
            tRegion.RegionType = tGarden ? ERegion.Garden : ERegion.Abbey;
            tRegion.m_RegionMeepleSlotType = tGarden ? EMeepleSlotType.Garden : EMeepleSlotType.Abbey;
        }
        else
        {
            tRegion = new FieldRegion();
            tRegion.ResetRegion();
            tRegion.RegionType = ERegion.Field;
            tRegion.m_RegionMeepleSlotType = EMeepleSlotType.Field;
        }
        tRegion.Board = aBoard;
        aBoard.BoardState.AddRegion(tRegion);
        return tRegion;
    }

    /// <summary>
    /// Joins the features of two sections when they are of one kind: the second root becomes a child
    /// of the first.
    /// </summary>
    static void MergeRegions(Board aBoard, int aRootId, int aChildId)
    {
        Region tRoot = aBoard.BoardState.GetRegion(aRootId);
        Region tChild = aBoard.BoardState.GetRegion(aChildId);
        if (tRoot == null || tChild == null)
        {
            return;
        }
        MergeableRegion tRootRegion = tRoot.GetRootRegion() as MergeableRegion;
        MergeableRegion tChildRegion = tChild.GetRootRegion() as MergeableRegion;
        if (tRootRegion == null || tChildRegion == null || tRootRegion == tChildRegion || tRootRegion.GetType() != tChildRegion.GetType())
        {
            return;
        }
        tRootRegion.AddChildRegion(tChildRegion);
    }

    /// <summary>
    /// Takes a tile put on a board copy by PlaceTile off its regions again: the copy's regions are
    /// copied anew from the state the copy was taken from.
    /// </summary>
    public static void RemoveTile(TileData aTileData, Board aBoard)
    {
        aBoard.BoardState = aBoard.BoardState.Source.CreateCopy(aBoard);
        for (int r = 0; r < TileData.GRIDLENGTH; r++)
        {
            for (int c = 0; c < TileData.GRIDLENGTH; c++)
            {
                aTileData.m_TileGrid[r].m_TileLine[c].RegionId = 0;
            }
        }
    }

    /// <summary>
    /// Commits a turn: the tile becomes the last placed, and every feature it is part of and every
    /// monastery beside it is checked for closing, aOnRegionClose scoring those that close.
    /// </summary>
    public static void ConfirmTilePlacement(TileData aTileData, Board aBoard, MeepleSlot aMeepleSlot, MeepleData aMeeple, Action<Region> aOnRegionClose)
    {
        aBoard.LastTilePlaced = aTileData;
        if (!aBoard.PlayedTiles.Contains(aTileData.m_Key))
        {
            aBoard.PlayedTiles.Add(aTileData.m_Key);
        }

        List<Region> tRegions = new List<Region>();
        foreach (int tId in GetTileRegionIds(aTileData, aBoard))
        {
            Region tRegion = aBoard.BoardState.GetRegion(tId).GetRootRegion();
            if (!tRegions.Contains(tRegion))
            {
                tRegions.Add(tRegion);
            }
        }
        for (int x = -1; x <= 1; x++)
        {
            for (int y = -1; y <= 1; y++)
            {
                TileData tTile = aBoard.GetTileAt(new BoardPosition(aTileData.Position.x + x, aTileData.Position.y + y));
                if (tTile == null || tTile == aTileData)
                {
                    continue;
                }
                foreach (int tId in GetTileRegionIds(tTile, aBoard))
                {
                    Region tRegion = aBoard.BoardState.GetRegion(tId);
                    if (tRegion is AbbeyRegion && !tRegions.Contains(tRegion))
                    {
                        tRegions.Add(tRegion);
                    }
                }
            }
        }

        foreach (Region tRegion in tRegions)
        {
            tRegion.OnRegionClosed = aOnRegionClose;
            tRegion.CheckCloseRegion();
        }
    }

    /// <summary>
    /// The GUIDs of the regions of a tile's sections.
    /// </summary>
    static List<int> GetTileRegionIds(TileData aTileData, Board aBoard)
    {
        List<int> tIds = new List<int>();
        for (int r = 0; r < TileData.GRIDLENGTH; r++)
        {
            for (int c = 0; c < TileData.GRIDLENGTH; c++)
            {
                int tId = aTileData.m_TileGrid[r].m_TileLine[c].RegionId;
                if (tId > 0 && aBoard.BoardState.GetRegion(tId) != null && !tIds.Contains(tId))
                {
                    tIds.Add(tId);
                }
            }
        }
        return tIds;
    }

    /// <summary>
    /// Gives the owners of a region the region's reward; during the game the completed feature
    /// counts for the achievements, the trade goods of a closed castle go to the player who closed
    /// it and the meeples on it go back to their players, at the end they stay for the result screen.
    /// </summary>
    static void ScoreRegion(Region aRegion)
    {
        GameInstance tGame = MonoSingleton<GameManager>.Instance.Game;
        bool tEndOfGame = tGame.GameFlow.IsGameOver();
        List<Eppy.Tuple<CarcPlayer, RegionReward>> tRewards = aRegion.GetRewardsPerRegionOwners(tEndOfGame);
        foreach (Eppy.Tuple<CarcPlayer, RegionReward> tReward in tRewards)
        {
            tGame.ScoreSystem.AddRewardToPlayer(tReward.Item1, tReward.Item2, tEndOfGame);
        }
        aRegion.PointsHaveBeenDistributed = true;
        if (tEndOfGame)
        {
            return;
        }
        switch (aRegion.RegionType)
        {
            case ERegion.Castle:
                MonoSingleton<AchievementManager>.Instance.CompleteCastle(aRegion.GetRegionOwners(), aRegion.GetNbTiles(), aRegion._Meeples, ((CastleRegion)aRegion).GetNumberOfPennants(), ((CastleRegion)aRegion).NumberOfCathedral);
                break;
            case ERegion.Road:
                MonoSingleton<AchievementManager>.Instance.CompleteRoad(aRegion.GetRegionOwners(), aRegion.GetNbTiles(), ((RoadRegion)aRegion).NumberOnInns > 0);
                break;
            case ERegion.Abbey:
                MonoSingleton<AchievementManager>.Instance.CompleteAbbey(aRegion.GetRegionOwners());
                break;
        }
        if (tGame.Board.m_Ginger != null && aRegion._Meeples.Contains(tGame.Board.m_Ginger))
        {
            MonoSingleton<AchievementManager>.Instance.OnGiveGingerPoint(tRewards);
        }
        if (aRegion is CastleRegion)
        {
            ((CarcPlayer)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer).AddResourcesFromReward(aRegion.EvaluateRegionRewards(false));
        }

        foreach (MeepleData tMeeple in new List<MeepleData>(aRegion._Meeples))
        {
            if (tMeeple.MeepleSlot != null)
            {
                if (tMeeple.MeepleType == EMeepleType.Abbot && tMeeple.Owner != null)
                {
                    ((CarcAgent)tMeeple.Owner.Agent).MeepleSlotWithAbbot = null;
                }
                TakeBackMeeple(tGame.Board, tMeeple.MeepleSlot, tMeeple.MeepleType);
            }
        }
    }

    /// <summary>
    /// Puts a meeple on a slot and in the slot's feature; a meeple already on another slot leaves it.
    /// </summary>
    public static void PlaceMeeple(MeepleSlot aMeepleSlot, MeepleData aMeeple, Board aBoard)
    {
        if (aMeeple.MeepleSlot != null && aMeeple.MeepleSlot != aMeepleSlot && aMeeple.MeepleSlot.MeepleData == aMeeple)
        {
            RemoveMeepleFromSlot(aBoard, aMeeple.MeepleSlot);
        }
        aMeeple.MeepleSlot = aMeepleSlot;
        aMeepleSlot.MeepleData = aMeeple;
        Region tRegion = aBoard.BoardState.GetRootRegionByMeepleSlot(aMeepleSlot);
        if (tRegion != null)
        {
            tRegion.AddMeepleToRegion(aMeeple);
        }
        aBoard.m_LastMeepleSlotPlaced = aMeepleSlot;
    }

    static void RemoveMeepleFromSlot(Board aBoard, MeepleSlot aMeepleSlot)
    {
        Region tRegion = aBoard.BoardState.GetRootRegionByMeepleSlot(aMeepleSlot);
        if (tRegion != null && tRegion._Meeples.Contains(aMeepleSlot.MeepleData))
        {
            tRegion.RemoveMeepleFromRegion(aMeepleSlot.MeepleData);
        }
        aMeepleSlot.MeepleData = null;
    }

    /// <summary>
    /// Puts a piece placed once the turn is confirmed on the board: the dragon takes its slot; the
    /// fairy stands beside the follower on its slot (Board.m_Fairy).
    /// </summary>
    public static void PlaceMeepleAfterConfirmTurn(Board aBoard, MeepleData aMeeple)
    {
        if (aMeeple.MeepleType == EMeepleType.Dragon)
        {
            aMeeple.MeepleSlot.MeepleData = aMeeple;
        }
    }

    /// <summary>
    /// The fairy moves: the piece aFrom leaves its slot and aTo (its new data) is placed.
    /// </summary>
    public static void MoveMeeple(Board aBoard, MeepleData aFrom, MeepleData aTo)
    {
        if (aFrom.MeepleSlot != null && aFrom.MeepleSlot.MeepleData == aFrom)
        {
            aFrom.MeepleSlot.MeepleData = null;
        }
        aFrom.MeepleSlot = null;
        PlaceMeepleAfterConfirmTurn(aBoard, aTo);
    }

    /// <summary>
    /// The dragon moves from one slot to another.
    /// </summary>
    public static void MoveMeeple(Board aBoard, MeepleSlot aFrom, MeepleSlot aTo)
    {
        MeepleData tMeeple = aFrom.MeepleData;
        aFrom.MeepleData = null;
        tMeeple.MeepleSlot = aTo;
        PlaceMeepleAfterConfirmTurn(aBoard, tMeeple);
    }

    /// <summary>
    /// Takes the meeple on a slot off the board and gives it back to its owner.
    /// </summary>
    public static void TakeBackMeeple(Board aBoard, MeepleSlot aMeepleSlot, EMeepleType aMeepleType)
    {
        MeepleData tMeeple = aMeepleSlot.MeepleData;
        if (tMeeple == null)
        {
            return;
        }
        RemoveMeepleFromSlot(aBoard, aMeepleSlot);
        if (tMeeple.MeepleObject != null)
        {
            if (tMeeple.Owner != null)
            {
                tMeeple.Owner.ReturnMeepleToPlayer(tMeeple.MeepleObject);
            }
            MonoSingleton<GameManager>.Instance.PoolCreatorGame.ReturnObject(tMeeple.MeepleObject.gameObject);
        }
        if (aBoard.m_LastMeepleSlotPlaced == aMeepleSlot)
        {
            aBoard.m_LastMeepleSlotPlaced = null;
        }
    }

    /// <summary>
    /// Takes the abbot back from its monastery or garden, its owner scoring the feature as it stands.
    /// </summary>
    public static void TakeBackAbbot(Board aBoard, MeepleSlot aMeepleSlot)
    {
        Region tRegion = aBoard.BoardState.GetRootRegionByMeepleSlot(aMeepleSlot);
        if (tRegion != null && aMeepleSlot.MeepleData != null)
        {
            MonoSingleton<GameManager>.Instance.Game.ScoreSystem.AddRewardToPlayer(aMeepleSlot.MeepleData.Owner, tRegion.EvaluateRegionRewards(false));
        }
        TakeBackMeeple(aBoard, aMeepleSlot, EMeepleType.Abbot);
    }

    /// <summary>
    /// Takes the meeple placed this turn off its slot and feature (its object is handled by the agent).
    /// </summary>
    public static void RemoveLastMeeple(Board aBoard)
    {
        if (aBoard.m_LastMeepleSlotPlaced == null || aBoard.m_LastMeepleSlotPlaced.MeepleData == null)
        {
            return;
        }
        RemoveMeepleFromSlot(aBoard, aBoard.m_LastMeepleSlotPlaced);
        aBoard.m_LastMeepleSlotPlaced = null;
    }

    /// <summary>
    /// The feature of the tile where an abbot stands, or null.
    /// </summary>
    public static Region FindRegionWithAbbot(Board aBoard, TileData aTileData)
    {
        foreach (int tId in GetTileRegionIds(aTileData, aBoard))
        {
            Region tRegion = aBoard.BoardState.GetRegion(tId).GetRootRegion();
            if (tRegion._Meeples.Exists(m => m.MeepleType == EMeepleType.Abbot))
            {
                return tRegion;
            }
        }
        return null;
    }

    /// <summary>
    /// The slots of a tile where a new meeple may stand: its feature holds no meeple yet (or only the
    /// one placed on this tile this turn), and fields only when the game plays them. aSharedFieldSlots
    /// gets the field slots whose feature holds a follower of the current player (a pig's place),
    /// aNotSharedSlots the other slots whose feature holds one (a builder's place). With
    /// aIncludeOtherTiles (a portal's reach) a slot of a tile placed before is free when its feature
    /// holds no meeple at all and is not complete. The ginger man, a neutral figure, takes only the
    /// slot he stands on.
    /// </summary>
    public static List<MeepleSlot> GetFreeMeepleSlot(TileData aTileData, Board aBoard, ref List<MeepleSlot> aSharedFieldSlots, ref List<MeepleSlot> aNotSharedSlots, bool aIncludeOtherTiles = false)
    {
        List<MeepleSlot> tFree = new List<MeepleSlot>();
        aSharedFieldSlots.Clear();
        aNotSharedSlots.Clear();
        CarcGameInfo tInfo = MonoSingleton<GameManager>.Instance.GameInfo;
        bool tFields = tInfo.IsOptionEnabled(EGameOption.Fields);
        foreach (MeepleSlot tSlot in aTileData.m_MeepleSlot)
        {
            if (tSlot.MeepleSlotType == EMeepleSlotType.Dragon || (tSlot.MeepleSlotType == EMeepleSlotType.Field && !tFields))
            {
                continue;
            }
            Region tRegion = aBoard.BoardState.GetRootRegionByMeepleSlot(tSlot);
            if (tRegion == null)
            {
                continue;
            }
            Predicate<MeepleData> tOccupant = m => m.MeepleType != EMeepleType.Ginger || m.MeepleSlot == tSlot;
            if (aIncludeOtherTiles ? !tRegion._Meeples.Exists(tOccupant) && !tRegion.IsRegionClosed() : !tRegion._Meeples.Exists(m => tOccupant(m) && (m.MeepleSlot == null || m.MeepleSlot.TileDataRef != aTileData)))
            {
                tFree.Add(tSlot);
            }
            else if (tRegion._Meeples.Exists(m => m.Owner == tInfo.CurrentPlayer && (m.MeepleType == EMeepleType.Follower || m.MeepleType == EMeepleType.BigFollower)))
            {
                if (tSlot.MeepleSlotType == EMeepleSlotType.Field)
                {
                    aSharedFieldSlots.Add(tSlot);
                }
                else
                {
                    aNotSharedSlots.Add(tSlot);
                }
            }
        }
        return tFree;
    }

    public static bool CanPlaceMeeple(EMeepleType aMeepleType, List<MeepleSlot> aFreeSlots, List<MeepleSlot> aSharedFieldSlots, List<MeepleSlot> aNotSharedSlots)
    {
        switch (aMeepleType)
        {
            case EMeepleType.Pig:
                return aSharedFieldSlots.Count > 0;
            case EMeepleType.Builder:
                return aNotSharedSlots.Count > 0;
            default:
                return aFreeSlots.Exists(s => s.AcceptMeepleType(aMeepleType));
        }
    }

    /// <summary>
    /// True when a meeple matching aMatch stands in one of the features the tile is part of.
    /// </summary>
    public static bool HasMeepleInAnyAdjacentRegions(TileData aTileData, Board aBoard, Predicate<MeepleData> aMatch)
    {
        foreach (int tId in GetTileRegionIds(aTileData, aBoard))
        {
            if (aBoard.BoardState.GetRegion(tId).GetRootRegion()._Meeples.Exists(aMatch))
            {
                return true;
            }
        }
        return false;
    }
}
