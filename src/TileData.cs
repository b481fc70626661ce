/*
 * Holds the data of one board tile and answers placement questions about it. A tile is a 7 by 7
 * grid of sections, read as m_TileGrid[row].m_TileLine[column] with row 0 at the top. It also
 * keeps four edge types, a rotation stored as the edge at top, a board position and its meeple
 * slots. CanConnect and the river helpers compare two tiles' edges after shifting edge slots by
 * each tile's rotation, while the grid walks answer whether regions join inside one tile.
 * CreateCopy takes an instance from FastPoolUtil and fills it, reusing that instance's rows when
 * they already exist.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Xml.Serialization;

[Serializable]
public class TileData
{

    public int m_RefCount;

    [SerializeField] protected BoardPosition m_Pos;
    /// <summary>
    /// Rotation as an integer edge value; CanConnect, GetAllTileSection and GetMiddleTileSection
    /// add it to an edge slot modulo 4.
    /// </summary>
    [SerializeField] private ETileEdge m_EdgeAtTop;

	[NonSerialized]
	public bool IsInPool;

    /// <summary>
    /// CanConnect and the river helpers take a separate path only when this is River.
    /// </summary>
    public EGameVersion GameVersion;

	public string m_Name = string.Empty;

    /// <summary>
    /// Edge types in four slots, read by CanConnect at (slot + rotation) % 4; CreateCopy shares
    /// this array with the copy rather than duplicating it.
    /// </summary>
    public ETileSectionType[] m_EdgeConnections;

    /// <summary>
    /// Side of the square section grid; GRIDMIDDLE is its centre index, (7 - 1) / 2 = 3.
    /// </summary>
    public const int GRIDLENGTH = 7;
    public const int GRIDMIDDLE = 3;
    public bool IsStartingTile;
    public bool IsEndTile;

    public ETileType TileType;
    /// <summary>
    /// Private alias that reads and writes IsCopy.
    /// </summary>
    private bool _IsCopy
    {
        get
        {
            return IsCopy;
        }
        set
        {
            IsCopy = value;
        }
    }

	[HideInInspector]
	public ETileSpecialType SpecialTileType;

    public bool IsCopy;
	/// <summary>
	/// Seven rows whose entries start as null; CreateCopy tests the first one to choose between
	/// building and overwriting rows.
	/// </summary>
	public TileLine[] m_TileGrid = new TileLine[GRIDLENGTH];
	/// <summary>
	/// The lookups below iterate this list directly, so it has to be assigned before they run.
	/// </summary>
	public List<MeepleSlot> m_MeepleSlot;

    #region ETileSectionType Helpers

    /// <summary>
    /// Buffer reused by RiverTurnOrientation: every call overwrites and returns this same array, so
    /// a caller that keeps the result sees it change on the next call.
    /// </summary>
    private ETileEdge[] m_RiverTurnOrientation = new ETileEdge[2] { ETileEdge.None, ETileEdge.None };
    /// <summary>
    /// River flag kept as an int for MaskFlag.HasFlag.
    /// </summary>
    private int m_TileSectionTypeRiver = (int)ETileSectionType.River;

    #endregion

    [HideInInspector]
    public int m_Key;
    public BoardPosition Position
    {
        get
        {
            return m_Pos;
        }
        set
        {
            m_Pos = value;
        }
    }

    //Represent rotation
    public ETileEdge Rotation
    {
        get
        {
            return m_EdgeAtTop;
        }
        set
        {
            m_EdgeAtTop = value;
        }
    }

    public void Rotate()
    {
        // Steps to the next of four values and wraps, so 3 becomes 0; the modulo also folds any
        // larger value into 0 to 3.
        m_EdgeAtTop = (ETileEdge)(((int)m_EdgeAtTop + 1) % 4);
    }

    public bool CanConnect(TileData aOtherTileData)
    {
        if ((m_Pos == null || aOtherTileData == null))
        {
            return false;
        }
        BoardPosition lOtherBoardPos = aOtherTileData.Position;
        if (lOtherBoardPos == null)
        {
            return false;
        }

        int compareEdgeIndex1 = -1;
        int compareEdgeIndex2 = -1;

        // Direction picks which edge slots face each other: x is tested first, so positions
        // differing in both x and y are judged by x alone, and only the direction counts, not how
        // far apart the tiles are.
        if (m_Pos.x < lOtherBoardPos.x)
        {
            // This tile has the smaller x, so its slot 3 meets the other's slot 1; the other
            // branches pair 1 with 3, 0 with 2 and 2 with 0.
            compareEdgeIndex1 = 3;
            compareEdgeIndex2 = 1;
        }
        else if (m_Pos.x > lOtherBoardPos.x)
        {
            compareEdgeIndex1 = 1;
            compareEdgeIndex2 = 3;
        }
        else if (m_Pos.y < lOtherBoardPos.y)
        {
            compareEdgeIndex1 = 0;
            compareEdgeIndex2 = 2;
        }
        else if (m_Pos.y > lOtherBoardPos.y)
        {
            compareEdgeIndex1 = 2;
            compareEdgeIndex2 = 0;
        }
        else
        {
            // Same position on both axes: no edges face each other.
            return false;
        }

        // Turns the fixed slots into indices of the stored, unrotated array; for example slot 3 on
        // a tile with rotation 1 reads (3 + 1) % 4 = 0.
        compareEdgeIndex1 = (compareEdgeIndex1 + (int)m_EdgeAtTop) % 4;
        compareEdgeIndex2 = (compareEdgeIndex2 + (int)aOtherTileData.m_EdgeAtTop) % 4;

        // Between two river tiles the other edge must be river, a pair of river turns must also
        // pass CanConnectRiverTurn, and then this edge must be river too; any other pair only
        // needs equal edge types.
        if (GameVersion == EGameVersion.River
            && aOtherTileData.GameVersion == GameVersion)
        {
            //type of the edge that is about to cohesion
            ETileSectionType otherTileDataEdgeType = aOtherTileData.m_EdgeConnections[compareEdgeIndex2];
            if (otherTileDataEdgeType != ETileSectionType.River)
            {
                return false;
            }

            if (IsRiverTurn() && aOtherTileData.IsRiverTurn()
                && !CanConnectRiverTurn(aOtherTileData))
            {
                return false;
            }

            return m_EdgeConnections[compareEdgeIndex1] == otherTileDataEdgeType;
        }
        return m_EdgeConnections[compareEdgeIndex1] == aOtherTileData.m_EdgeConnections[compareEdgeIndex2];
    }

    /// <summary>
    /// check if the tile can connect with an other one on river turn basis
    /// </summary>
    public bool CanConnectRiverTurn(TileData aOtherTileData)
    {
        // Only two river tiles are tested; any other pairing returns false.
        if (GameVersion != EGameVersion.River || aOtherTileData.GameVersion != EGameVersion.River)
        {
            return false;
        }

        ETileEdge[] lOrientation = RiverTurnOrientation();
        ETileEdge[] lOtherOrientation = aOtherTileData.RiverTurnOrientation();
        int tileEdgeCount = 4; 

        // Each block pairs two turn shapes and forbids some rotation differences, counted in
        // quarter turns modulo 4: here one or three quarters apart fail, so with this rotation 0
        // the other's rotations 1 and 3 fail while 0 and 2 pass.
        if (lOrientation[0] == ETileEdge.Top && lOrientation[1] == ETileEdge.Right
            && lOtherOrientation[0] == ETileEdge.Top && lOtherOrientation[1] == ETileEdge.Right)
        {
            if ((int)aOtherTileData.Rotation == ((int)m_EdgeAtTop + 1) % tileEdgeCount
                || (int)aOtherTileData.Rotation == ((int)m_EdgeAtTop + 3) % tileEdgeCount)
            {
                return false;
            }
        }

        // Top-Right against Top-Left forbids the even differences, 0 and 2.
        if (lOrientation[0] == ETileEdge.Top && lOrientation[1] == ETileEdge.Right
             && lOtherOrientation[0] == ETileEdge.Top && lOtherOrientation[1] == ETileEdge.Left)
        {
            if (aOtherTileData.Rotation == m_EdgeAtTop
                || (int)aOtherTileData.Rotation == ((int)m_EdgeAtTop + 2) % tileEdgeCount)
            {
                return false;
            }
        }

        // Top-Right against Bottom-Left forbids the odd differences, 1 and 3.
        if (lOrientation[0] == ETileEdge.Top && lOrientation[1] == ETileEdge.Right
            && lOtherOrientation[0] == ETileEdge.Bottom && lOtherOrientation[1] == ETileEdge.Left)
        {
            if ((int)aOtherTileData.Rotation == ((int)m_EdgeAtTop + 1) % tileEdgeCount
                || (int)aOtherTileData.Rotation == ((int)m_EdgeAtTop + 3) % tileEdgeCount)
            {
                return false;
            }
        }


        // Top-Left against Top-Right forbids even differences, the same as the reverse pairing
        // above.
        if (lOrientation[0] == ETileEdge.Top && lOrientation[1] == ETileEdge.Left
            && lOtherOrientation[0] == ETileEdge.Top && lOtherOrientation[1] == ETileEdge.Right)
        {
            if (aOtherTileData.Rotation == m_EdgeAtTop
                || (int)aOtherTileData.Rotation == ((int)m_EdgeAtTop + 2) % tileEdgeCount)
            {
                return false;
            }
        }

        // Top-Left against Bottom-Left forbids even differences.
        if (lOrientation[0] == ETileEdge.Top && lOrientation[1] == ETileEdge.Left
            && lOtherOrientation[0] == ETileEdge.Bottom && lOtherOrientation[1] == ETileEdge.Left)
        {
            if (aOtherTileData.Rotation == m_EdgeAtTop
                || (int)aOtherTileData.Rotation == ((int)m_EdgeAtTop + 2) % tileEdgeCount)
            {
                return false;
            }
        }

        

        // Bottom-Left against Top-Right forbids odd differences.
        if (lOrientation[0] == ETileEdge.Bottom && lOrientation[1] == ETileEdge.Left
            && lOtherOrientation[0] == ETileEdge.Top && lOtherOrientation[1] == ETileEdge.Right)
        {
            if ((int)aOtherTileData.Rotation == ((int)m_EdgeAtTop + 1) % tileEdgeCount
                || (int)aOtherTileData.Rotation == ((int)m_EdgeAtTop + 3) % tileEdgeCount)
            {
                return false;
            }
        }

        // Bottom-Left against Top-Left forbids even differences.
        if (lOrientation[0] == ETileEdge.Bottom && lOrientation[1] == ETileEdge.Left
            && lOtherOrientation[0] == ETileEdge.Top && lOtherOrientation[1] == ETileEdge.Left)
        {
            if (aOtherTileData.Rotation == m_EdgeAtTop
                || (int)aOtherTileData.Rotation == ((int)m_EdgeAtTop + 2) % tileEdgeCount)
            {
                return false;
            }
        }

        // Shape pairs with no block, such as two Top-Left turns or two Bottom-Left turns, are not
        // limited here.
        return true;
    }


    public MeepleSlot GetMeepleSlotByCoords(float aX, float aY)
    {
        // Linear search using exact float equality on the slot's region coordinates; the first
        // match wins and null means no slot.
        for (int i = 0; i < m_MeepleSlot.Count; ++i)
        {
            if (m_MeepleSlot[i].m_AssociatedRegion.x != aX || m_MeepleSlot[i].m_AssociatedRegion.y != aY) { continue; }
            return m_MeepleSlot[i];
        }

        return null;
    }

    public List<MeepleSlot> GetMeepleSlotsOfType(ETileSectionType sectionType)
    {
        // Keeps slots whose section, as Tile.GetSection finds it for the slot's region, carries
        // the flag; the result is a new list.
        return m_MeepleSlot.Where(m => MaskFlag.HasFlag(Tile.GetSection(this, m.m_AssociatedRegion).m_TileSectionType, (int)sectionType)).ToList();
    }

    public List<MeepleSlot> GetMeepleSlotsOfType(ERegion RegionType)
    {
        // Matches on enum names, so a slot counts when its MeepleSlotType has the same name as the
        // region.
        return m_MeepleSlot.Where(m => m.MeepleSlotType.ToString() == RegionType.ToString()).ToList();
    }

    public int GetNumberOfResourcesOfType(ETradersResources aResourceType)
    {
        // Only Wine, Grain and Cloth map to castle flags; any other resource is counted against
        // None.
        return GetMeepleSlotsOfType(ConvertTraderResourceToTileSectionFlag(aResourceType)).Count;
    }

    public static ETileEdge GetOppositeEdge(ETileEdge aEdge)
    {
        // Two steps round the four edges: 0 gives 2 and 3 gives 1.
        return (ETileEdge)(((int)aEdge + 2) % 4);
    }

    public int Distance(TileData aTileData)
    {
        return TileData.Distance(this, aTileData);
    }

    public BoardPosition Distance(BoardPosition aPosition)
    {
        // The result is a BoardPosition from FastPoolUtil holding the absolute difference on each
        // axis.
        BoardPosition lBoardPosition = FastPoolUtil.GetBoardPosition();
        lBoardPosition.x = Mathf.Abs(m_Pos.x - aPosition.x);
        lBoardPosition.y = Mathf.Abs(m_Pos.y - aPosition.y);
        return lBoardPosition;
    }

    public static int Distance(TileData aTileData1, TileData aTileData2)
    {
        // Chebyshev distance, the larger axis difference: (0,0) to (2,1) is 2, and diagonal
        // neighbours are 1 apart.
        return Mathf.Max(Mathf.Abs(aTileData1.Position.x - aTileData2.Position.x), Mathf.Abs(aTileData1.Position.y - aTileData2.Position.y));
    }

    public static int Distance(BoardPosition aPosition1, BoardPosition aPosition2)
    {
        // Manhattan distance, unlike the TileData overload: (0,0) to (2,1) is 3.
        return Mathf.Abs(aPosition1.x - aPosition2.x) + Mathf.Abs(aPosition1.y - aPosition2.y);
    }

    public List<TileSection> GetAllTileSection(ETileEdge aEdge)
    {
        // Adds the rotation and two slots to the edge; for example edge value 0 with rotation 1
        // gives (0 + 1 + 2) % 4 = 3.
        ETileEdge lTempEdge = (ETileEdge)(((int)aEdge + (int)m_EdgeAtTop + 2) % 4);
        List<TileSection> lSections = new List<TileSection>();
        // The three border cells are the middle index 3 with 2 and 4 on either side; by default
        // they come in the order 2, 3, 4.
        int middleEdge = (TileData.GRIDLENGTH - 1) / 2;
        int minusEdge = middleEdge + 1;
        int plusEdge = middleEdge - 1;

        int minimum = 0;
        int maximum = TileData.GRIDLENGTH - 1;

        switch (lTempEdge)
        {
            case ETileEdge.Top:
            {
                // For a top or bottom border, rotation Top or Left reverses the order to 4, 3, 2;
                // left and right borders reverse instead for rotation Top or Right.
                if (m_EdgeAtTop == ETileEdge.Top || m_EdgeAtTop == ETileEdge.Left)
                {
                    minusEdge = middleEdge - 1;
                    plusEdge = middleEdge + 1;
                }
                // Top uses row 0 and Bottom row 6, while Left and Right take column 0 or 6 down
                // the rows.
                lSections.Add(m_TileGrid[minimum].m_TileLine[plusEdge]);
                lSections.Add(m_TileGrid[minimum].m_TileLine[middleEdge]);
                lSections.Add(m_TileGrid[minimum].m_TileLine[minusEdge]);
                return lSections;
            }
            case ETileEdge.Bottom:
            {
                if (m_EdgeAtTop == ETileEdge.Top || m_EdgeAtTop == ETileEdge.Left)
                {
                    minusEdge = middleEdge - 1;
                    plusEdge = middleEdge + 1;
                }
                lSections.Add(m_TileGrid[maximum].m_TileLine[plusEdge]);
                lSections.Add(m_TileGrid[maximum].m_TileLine[middleEdge]);
                lSections.Add(m_TileGrid[maximum].m_TileLine[minusEdge]);
                return lSections;
            }
            case ETileEdge.Left:
            {
                if (m_EdgeAtTop == ETileEdge.Top || m_EdgeAtTop == ETileEdge.Right)
                {
                    minusEdge = middleEdge - 1;
                    plusEdge = middleEdge + 1;
                }
                lSections.Add(m_TileGrid[plusEdge].m_TileLine[minimum]);
                lSections.Add(m_TileGrid[middleEdge].m_TileLine[minimum]);
                lSections.Add(m_TileGrid[minusEdge].m_TileLine[minimum]);
                return lSections;

            }
            case ETileEdge.Right:
            {
                if (m_EdgeAtTop == ETileEdge.Top || m_EdgeAtTop == ETileEdge.Right)
                {
                    minusEdge = middleEdge - 1;
                    plusEdge = middleEdge + 1;
                }
                lSections.Add(m_TileGrid[plusEdge].m_TileLine[maximum]);
                lSections.Add(m_TileGrid[middleEdge].m_TileLine[maximum]);
                lSections.Add(m_TileGrid[minusEdge].m_TileLine[maximum]);
                return lSections;
            }
        }

        // Reached only when the computed value matches none of the four cases.
        return null;
    }

    public TileSection GetMiddleTileSection(ETileEdge aEdge)
    {
        // Translates the edge the same way as GetAllTileSection, then returns the single middle
        // cell of that grid border.
        var lEdge = (ETileEdge)(((int)m_EdgeAtTop + (int)aEdge + 2) % 4);
        switch (lEdge)
        {
            case ETileEdge.Top:
                {
                    return m_TileGrid[0].m_TileLine[GRIDMIDDLE];
                }
            case ETileEdge.Bottom:
                {
                    return m_TileGrid[6].m_TileLine[GRIDMIDDLE];
                }
            case ETileEdge.Left:
                {
                    return m_TileGrid[GRIDMIDDLE].m_TileLine[0];
                }
            case ETileEdge.Right:
                {
                    return m_TileGrid[GRIDMIDDLE].m_TileLine[6];
                }
            default:
                return null;
        }
    }

    public static ETileSectionType ConvertRegionToTileSectionFlag(ERegion aRegion)
    {
        // Any region not listed returns None.
        ETileSectionType sectionType = ETileSectionType.None;
        switch (aRegion)
        {
            case ERegion.Castle:
                sectionType = ETileSectionType.Castle;
                break;
            case ERegion.Road:
                sectionType = ETileSectionType.Road;
                break;
            case ERegion.Field:
                sectionType = ETileSectionType.Field;
                break;
            case ERegion.Garden:
                sectionType = ETileSectionType.Garden;
                break;
            case ERegion.Abbey:
                sectionType = ETileSectionType.Abbey;
                break;
            default:
                break;
        }
        return sectionType;
    }
    public static ETileSectionType ConvertTraderResourceToTileSectionFlag(ETradersResources aResourceType)
    {
        ETileSectionType sectionType = ETileSectionType.None;
        switch (aResourceType)
        {
            case ETradersResources.Wine:
                sectionType = ETileSectionType.CastleWine;
                break;
            case ETradersResources.Grain:
                sectionType = ETileSectionType.CastleGrain;
                break;
            case ETradersResources.Cloth:
                sectionType = ETileSectionType.CastleCloth;
                break;
            default:
                break;
        }
        return sectionType;
    }

    /// <summary>
    /// Answers whether two border or centre cells, given in board orientation, hold the same
    /// section type and default region once mapped onto the stored grid.
    /// </summary>
    public bool CanConnectField(Vector2 aOriginPos, Vector2 aTargePos)
    {
        int Middle = (TileData.GRIDLENGTH - 1)/2;
        int Max = TileData.GRIDLENGTH - 1;
        // The twelve border cells run clockwise as (row, column): top row left to right, right
        // column downward, bottom row right to left, left column upward, three per side; index 12
        // is the centre.
        List<Vector2> lOrderDataList = new List<Vector2>
        {
            new Vector2( 0,Middle-1),
            new Vector2( 0,Middle),
            new Vector2( 0,Middle+1),

            new Vector2(Middle-1, Max),
            new Vector2(Middle, Max),
            new Vector2(Middle+1, Max),

            new Vector2(Max, Middle+1),
            new Vector2(Max, Middle),
            new Vector2(Max, Middle-1),

            new Vector2(Middle+1, 0),
            new Vector2(Middle, 0),
            new Vector2(Middle-1, 0),
            new Vector2(Middle , Middle)
        };

        // Shifts by whole sides of three cells: Bottom 0, Right 3, Top 6, Left 9; any other value
        // keeps 0.
        int lRotation = 0;
        switch (Rotation)
        {
            case ETileEdge.Bottom:
                {
                    lRotation = 0;
                    break;
                }
            case ETileEdge.Right:
                {
                    lRotation = 3;
                    break;
                }
            case ETileEdge.Top:
                {
                    lRotation = 6;
                    break;
                }
            case ETileEdge.Left:
                {
                    lRotation = 9;
                    break;
                }
            default:
                break;
        }

        // A negative index wraps by Count-1 = 12, e.g. 1-3 gives 10; a cell not in the list gives
        // -1 before the shift. The centre cell stays where it is whatever the rotation.
        int lStartIndex = lOrderDataList.FindIndex(x => x == aOriginPos) - (aOriginPos == lOrderDataList[12] ? 0 : lRotation);
        if (lStartIndex < 0) lStartIndex = lOrderDataList.Count - 1 + lStartIndex;

        int lEndIndex = lOrderDataList.FindIndex(x => x == aTargePos) - (aTargePos == lOrderDataList[12] ? 0 : lRotation);
        if (lEndIndex < 0) lEndIndex = lOrderDataList.Count - 1 + lEndIndex;


        // For example origin (0,4), index 2, on a tile with rotation Top becomes 2 - 6 = -4,
        // wrapped to 8, which is cell (6,2).
        var lTile1 = m_TileGrid[(int)lOrderDataList[lStartIndex].x].m_TileLine[(int)lOrderDataList[lStartIndex].y];
        int type1 = lTile1.m_TileSectionType;
        int defaultRegion1 = lTile1.DefaultRegionId;

        var lTile2 = m_TileGrid[(int)lOrderDataList[lEndIndex].x].m_TileLine[(int)lOrderDataList[lEndIndex].y];
        int type2 = lTile2.m_TileSectionType;
        int defaultRegion2 = lTile2.DefaultRegionId;

        // Both the type mask and the default region id must be exactly equal.
        if (type1 == type2 && defaultRegion1 == defaultRegion2)
        {            
            return true;
        }
      return false;
    }

    public bool CanEdgeConnect(ETileEdge aStart, ETileEdge aEnd, ERegion aRegion)
    {
        // The region becomes one section flag that the start cell and every cell on the path must
        // carry.
        ETileSectionType lTileSection = ConvertRegionToTileSectionFlag(aRegion);

		// Aside from the region mapping, no rotation is applied: aStart and aEnd are edges of the
		// stored grid, and the walk starts at the middle cell of aStart. The position holds x as
		// column and y as row, hence the swapped indexing.
		Vector2 lTileGridPos = GetTileGridPositionOnEdge(aStart);
		int lTypeInt = m_TileGrid[(int)lTileGridPos.y].m_TileLine[(int)lTileGridPos.x].m_TileSectionType;
        if (MaskFlag.HasFlag(lTypeInt, (int)lTileSection))
        {
            return CheckNextTileGrid(aStart, aEnd, (int)lTileSection, lTileGridPos);
        }
        return false;
    }

    /// <summary>
    /// Depth-first search for a chain of flagged cells from the current cell to the aEnd border.
    /// </summary>
    private bool CheckNextTileGrid(ETileEdge aStart, ETileEdge aEnd, int aSectionType, Vector2 aCurrentPosition)
    {
        // Only two moves exist, one step inward away from aStart and one step sideways toward
        // aEnd, so for the four edges a path never turns back and never revisits a cell.
        Vector2[] lNextOffsets = new Vector2[2];
        switch (aStart)
        {
            case ETileEdge.Top:
                {
                    // A Top start moves down with y + 1, and sideways right when aEnd is Right,
                    // otherwise left.
                    lNextOffsets[0] = new Vector2(0, 1);
                    if (aEnd == ETileEdge.Right) 
                    {
                        lNextOffsets[1] = new Vector2(1, 0);
                    }
                    else
                    {
                        lNextOffsets[1] = new Vector2(-1, 0);
                    }
                    break;
                }
            case ETileEdge.Bottom:
                {
                    lNextOffsets[0] = new Vector2(0, -1);
                    if (aEnd == ETileEdge.Right)
                    {
                        lNextOffsets[1] = new Vector2(1, 0);
                    }
                    else
                    {
                        lNextOffsets[1] = new Vector2(-1, 0);
                    }
                    break;
                }
            case ETileEdge.Right:
                {
                    // A Right start moves inward with x - 1, and up when aEnd is Top, otherwise
                    // down.
                    lNextOffsets[0] = new Vector2(-1, 0);
                    if (aEnd == ETileEdge.Top)
                    {
                        lNextOffsets[1] = new Vector2(0, -1);
                    }
                    else
                    {
                        lNextOffsets[1] = new Vector2(0, 1);
                    }
                    break;
                }
            case ETileEdge.Left:
                {
                    lNextOffsets[0] = new Vector2(1, 0);
                    if (aEnd == ETileEdge.Top)
                    {
                        lNextOffsets[1] = new Vector2(0, -1);
                    }
                    else
                    {
                        lNextOffsets[1] = new Vector2(0, 1);
                    }
                    break;
                }
            default:
                break;
        }

        int maxIndex = 6;
        for (int i = 0; i < lNextOffsets.Length; i++)
        {
            Vector2 lCheckPosition = aCurrentPosition + lNextOffsets[i];
            // Moves off the 7 by 7 grid are skipped.
            if (lCheckPosition.x < 0 || lCheckPosition.x > maxIndex || lCheckPosition.y < 0 || lCheckPosition.y > maxIndex)
            {
                continue;
            }
            int lTypeInt = m_TileGrid[(int)lCheckPosition.y].m_TileLine[(int)lCheckPosition.x].m_TileSectionType;
            if (MaskFlag.HasFlag(lTypeInt, aSectionType))
            {
                // Success needs a flagged cell on the aEnd border: y 0 for Top, y 6 for Bottom, x
                // 0 for Left, x 6 for Right; for example Top to Right from (3,0) succeeds on a
                // flagged cell with x 6.
                if (aEnd == ETileEdge.Top)
                {
                    if (lCheckPosition.y == 0)
                    {
                        return true;
                    }
                }
                else
                {
                    if (lCheckPosition.y == maxIndex && aEnd == ETileEdge.Bottom)
                    {
                        return true;
                    }
                }

                if (aEnd == ETileEdge.Left)
                {
                    if (lCheckPosition.x == 0)
                    {
                        return true;
                    }
                }
                else
                {
                    if (lCheckPosition.x == maxIndex && aEnd == ETileEdge.Right)
                    {
                        return true;
                    }
                }
                // Otherwise the search goes on from this cell; the first path found ends it, and a
                // dead end falls back to the other move.
                bool lResult = CheckNextTileGrid(aStart, aEnd, aSectionType, lCheckPosition);
                if (lResult)
                {
                    return lResult;
                }
            }
        }
        return false;
    }

    private Vector2 GetTileGridPositionOnEdge(ETileEdge aEdge)
    {
        // Middle cell of the given border as (column, row); any other edge gives (0,0).
        Vector2 position = Vector2.zero;
        int maxIndex = 6;
        switch (aEdge)
        {
            case ETileEdge.Top:
        	{
				position.x = GRIDMIDDLE;
				position.y = 0;
                break;
        	}
            case ETileEdge.Left:
        	{
				position.y = GRIDMIDDLE;
				position.x = 0;
                break;
        	}
            case ETileEdge.Bottom:
        	{
				position.x = GRIDMIDDLE;
				position.y = maxIndex;
                break;
        	}
            case ETileEdge.Right:
        	{
				position.y = GRIDMIDDLE;
				position.x = maxIndex;
                break;
        	}
        	default:
        	break;
        }
        return position;
    }

    public TileData CreateCopy()
    {
	    TileData lTileData = FastPoolUtil.GetTileData();

	    // The edge array and meeple slot list are shared with the copy, not duplicated, while the
	    // position becomes a new BoardPosition.
	    lTileData.m_EdgeConnections = m_EdgeConnections;
		lTileData.IsStartingTile = IsStartingTile;
		lTileData.IsEndTile = IsEndTile;
		lTileData.TileType = TileType;
		// m_Key is set before the grid copy because every copied section takes the copy's m_Key as
		// its Owner.
		lTileData.m_Key = m_Key;
		lTileData.m_Name = m_Name;
		lTileData.IsStartingTile = IsStartingTile;
		lTileData.IsEndTile = IsEndTile;
		lTileData.Position = m_Pos != null ? new BoardPosition(m_Pos.x, m_Pos.y) : null;
		lTileData.Rotation = Rotation;
	    lTileData.GameVersion = GameVersion;
	    lTileData.m_MeepleSlot = m_MeepleSlot;
	    lTileData.IsCopy = true;
	    lTileData.SpecialTileType = SpecialTileType;

	    // ReferenceEquals avoids TileLine's == operator, which reads m_TileLine from both sides
	    // and so cannot take null. A null first row means the pooled instance has no rows yet, so
	    // they are built; otherwise every existing row and section is overwritten in place.
	    if (ReferenceEquals(lTileData.m_TileGrid[0], null))
	    {
		    
		    for(int i = 0 ; i < this.m_TileGrid.Length ; ++i)
		    {
                    lTileData.m_TileGrid[i] = this.m_TileGrid[i].CreateCopy(lTileData);
		    }
	    }
	    else
	    {
		    for (int i = 0; i < this.m_TileGrid.Length; ++i)
		    {
			    lTileData.m_TileGrid[i].CopyFrom(this.m_TileGrid[i], lTileData);
		    }
	    }

	    return lTileData;
    }

    #region River

    /// <summary>
    /// Return the type of the river turn in the global orientation of the map
    /// - { ETileEdge.Bottom, ETileEdge.Left } => means the river turns from a BottomEdge to the Left
    /// - - { ETileEdge.None, ETileEdge.None } => means there is no turn.
    /// </summary>
    public ETileEdge[] RiverTurnOrientation()
    {
        // Reads the stored grid without applying m_EdgeAtTop, checking middle border cells in a
        // fixed order: top with right, then top with left, then bottom with left; the first pair
        // both flagged river wins.
        if (MaskFlag.HasFlag(m_TileGrid[0].m_TileLine[GRIDMIDDLE].m_TileSectionType, m_TileSectionTypeRiver)
            && MaskFlag.HasFlag(m_TileGrid[GRIDMIDDLE].m_TileLine[6].m_TileSectionType, m_TileSectionTypeRiver))
        {
            m_RiverTurnOrientation[0] = ETileEdge.Top;
            m_RiverTurnOrientation[1] = ETileEdge.Right;

            return m_RiverTurnOrientation;
        }

        if (MaskFlag.HasFlag(m_TileGrid[0].m_TileLine[GRIDMIDDLE].m_TileSectionType, m_TileSectionTypeRiver)
            && MaskFlag.HasFlag(m_TileGrid[GRIDMIDDLE].m_TileLine[0].m_TileSectionType, m_TileSectionTypeRiver))
        {
            m_RiverTurnOrientation[0] = ETileEdge.Top;
            m_RiverTurnOrientation[1] = ETileEdge.Left;

            return m_RiverTurnOrientation;
        }

        if (MaskFlag.HasFlag(m_TileGrid[6].m_TileLine[GRIDMIDDLE].m_TileSectionType, m_TileSectionTypeRiver)
            && MaskFlag.HasFlag(m_TileGrid[GRIDMIDDLE].m_TileLine[0].m_TileSectionType, m_TileSectionTypeRiver))
        {
            m_RiverTurnOrientation[0] = ETileEdge.Bottom;
            m_RiverTurnOrientation[1] = ETileEdge.Left;

            return m_RiverTurnOrientation;
        }

        // Any other layout, including a straight river or one turning from bottom to right,
        // reports no turn.
        m_RiverTurnOrientation[0] = ETileEdge.None;
        m_RiverTurnOrientation[1] = ETileEdge.None;
        return m_RiverTurnOrientation;
    }

    public bool IsRiverTurn()
    {
        // Non-river tiles never count as turns, whatever their grid holds.
        if (GameVersion != EGameVersion.River)
        {
            return false;
        }

        ETileEdge[] lOrientation = RiverTurnOrientation();
        if (lOrientation[0] != ETileEdge.None && lOrientation[1] != ETileEdge.None)
        {
            return true;
        }

        return false;
    }

    #endregion

    public string ToStringTileSectionType()
    {
        // Builds one text line per row, each cell's mask written as a number followed by a comma.
        string type = string.Empty;
        for (int i = 0; i < m_TileGrid.Length; ++i)
        {
            for (int j = 0; j < m_TileGrid[i].m_TileLine.Length; ++j)
            {
                type += this.m_TileGrid[i].m_TileLine[j].m_TileSectionType;
                type += ",";
            }
            type += "\n";
        }
        return type;
    }

    /// <summary>
    /// Rotates the section grid itself by aRotation quarter turns clockwise; 0 leaves it as it is.
    /// </summary>
    public static void RotateSection(TileData aData, ETileEdge aRotation)
    {
        // The enum's integer value is the number of quarter turns.
        if ((int)aRotation <= 0) return;

        var N = aData.m_TileGrid.Length;

        // Scratch TileData whose rows receive each rotated pass.
        var tempTileData = new TileData();

        for (int j = 0; j < TileData.GRIDLENGTH; j++)
        {
            tempTileData.m_TileGrid[j] = new TileLine();
        } 

        // Each pass turns the grid of the pass before by a quarter.
        for (int k = (int)aRotation; k > 0; k--)
        {
            for(int i = 0 ; i < N ; ++i)
            {
                for (int j = 0 ; j < N ; ++j)
                {
                    // New cell (i, j) takes old cell (N - 1 - j, i), turning the grid clockwise:
                    // the old bottom left cell (6,0) becomes the top left (0,0).
                    tempTileData.m_TileGrid[i].m_TileLine[j] = aData.m_TileGrid[N - j - 1].m_TileLine[i];
                }
            }

            // The rotated rows replace the grid and fresh scratch rows are made, since writing
            // into the grid still being read would overwrite cells not yet moved; the section
            // objects are moved, not copied.
            aData.m_TileGrid = tempTileData.m_TileGrid;
            tempTileData.m_TileGrid = new TileLine[N];
            for (int j = 0; j < N; j++)
            {
                tempTileData.m_TileGrid[j] = new TileLine();
            }
        }
    }

    public List<MeepleSlot> GetMeepleSlotsUsed(EMeepleType aMeepleType = EMeepleType.None)
    {
        // A slot counts when its meeple type is set, or holds aMeepleType when one is given, and
        // its transform has at least one child.
        List<MeepleSlot> completeSlots = new List<MeepleSlot>();
        bool lHasFlag;
        for (int i = 0; i < m_MeepleSlot.Count; i++)
        {
            if (aMeepleType == EMeepleType.None)
            {
                // With None, any slot whose meeple type value differs from None qualifies.
                lHasFlag = m_MeepleSlot[i].MeepleType.FlagValue != (int)EMeepleType.None;
            }
            else
            {
                lHasFlag = m_MeepleSlot[i].MeepleType.HasFlag((int)aMeepleType);
            }           

            if (lHasFlag && m_MeepleSlot[i].transform.childCount > 0)
            {
                completeSlots.Add(m_MeepleSlot[i]);
            }
        }
        return completeSlots;
    }

    public bool ContainsRegion(ERegion aRegionType)
    {
        // Only Road, Castle, Field and Abbey are mapped here; other regions, Garden included, are
        // looked up as None.
        ETileSectionType lSectionType = ETileSectionType.None;
        switch (aRegionType)
        {
            case ERegion.Road:
                lSectionType = ETileSectionType.Road;
                break;
           
            case ERegion.Castle:
                lSectionType = ETileSectionType.Castle;
                 break;
            case ERegion.Field:
                 lSectionType = ETileSectionType.Field;
                 break;
            case ERegion.Abbey:
                 lSectionType = ETileSectionType.Abbey;
                 break;
        }
        // True when at least one meeple slot lies on a section of that type.
        if (GetMeepleSlotsOfType(lSectionType).Count > 0)
        {
            return true;
        }
        return false;
    }
}
