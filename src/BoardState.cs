using System.Collections.Generic;

/// <summary>
/// The regions of a board, kept by their GUID; a copy belongs to a board copy of the AI.
/// </summary>
public class BoardState
{
    private Dictionary<int, Region> m_Regions = new Dictionary<int, Region>();
    // A copy's board: it holds the copies of tiles the AI places, which share their slots with the tiles.
    private Board m_Board;

    public bool IsCopy
    {
        get;
        private set;
    }

    // The state a copy was taken from.
    public BoardState Source
    {
        get;
        private set;
    }

    /// <summary>
    /// A copy of every region for aBoard, a copy of this state's board, with the merges kept.
    /// </summary>
    public BoardState CreateCopy(Board aBoard)
    {
        BoardState tCopy = new BoardState();
        tCopy.IsCopy = true;
        tCopy.Source = this;
        tCopy.m_Board = aBoard;
        foreach (Region tRegion in m_Regions.Values)
        {
            Region tRegionCopy = tRegion.CreateDeepCopy(aBoard);
            tRegionCopy.m_RegionMeepleSlotType = tRegion.m_RegionMeepleSlotType;
            tCopy.AddRegion(tRegionCopy);
        }
        foreach (Region tRegion in m_Regions.Values)
        {
            MergeableRegion tParent = tRegion is MergeableRegion ? ((MergeableRegion)tRegion).ParentRegion : null;
            if (tParent != null)
            {
                ((MergeableRegion)tCopy.GetRegion(tRegion.GUID)).ParentRegion = (MergeableRegion)tCopy.GetRegion(tParent.GUID);
            }
        }
        return tCopy;
    }

    public void AddRegion(Region aRegion)
    {
        m_Regions[aRegion.GUID] = aRegion;
    }

    public Region GetRegion(int aGuid)
    {
        Region tRegion;
        m_Regions.TryGetValue(aGuid, out tRegion);
        return tRegion;
    }

    public List<Region> GetAllRegions()
    {
        return new List<Region>(m_Regions.Values);
    }

    public List<Region> GetAllRootRegions()
    {
        List<Region> tRoots = new List<Region>();
        foreach (Region tRegion in m_Regions.Values)
        {
            if (tRegion.GetRootRegion() == tRegion)
            {
                tRoots.Add(tRegion);
            }
        }
        return tRoots;
    }

    public List<Region> GetAllNonClosedRegions(bool aRootOnly)
    {
        List<Region> tRegions = aRootOnly ? GetAllRootRegions() : GetAllRegions();
        tRegions.RemoveAll(r => r.IsRegionClosed());
        return tRegions;
    }

    /// <summary>
    /// The root region of the region a meeple slot sits on, or null.
    /// </summary>
    public Region GetRootRegionByMeepleSlot(MeepleSlot aMeepleSlot)
    {
        TileData tTile = m_Board != null ? m_Board.GetTileDataByID(aMeepleSlot.TileDataRef.m_Key) : aMeepleSlot.TileDataRef;
        Region tRegion = GetRegion(Tile.GetSection(tTile, aMeepleSlot.m_AssociatedRegion).RegionId);
        return tRegion != null ? tRegion.GetRootRegion() : null;
    }

    /// <summary>
    /// The root regions the tile of aTileKey is part of, limited to aMeepleSlot's region when one is given.
    /// </summary>
    public List<Region> GetRootRegionByTile(int aTileKey, MeepleSlot aMeepleSlot)
    {
        if (aMeepleSlot != null)
        {
            Region tRegion = GetRootRegionByMeepleSlot(aMeepleSlot);
            return tRegion != null ? new List<Region>() { tRegion } : new List<Region>();
        }
        return GetAllRootRegions().FindAll(r => r._TileRegionData.Exists(t => t.m_TileDataKey == aTileKey));
    }
}
