/// <summary>
/// One tile's part in a region: the tile's key and the meeple slot of the region on it (may be null).
/// </summary>
public class TileRegionData
{
    public int m_TileDataKey;
    public MeepleSlot m_MeepleSlot;

    public TileRegionData(int aTileDataKey, MeepleSlot aMeepleSlot)
    {
        m_TileDataKey = aTileDataKey;
        m_MeepleSlot = aMeepleSlot;
    }
}
