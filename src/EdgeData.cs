/*
 * Describes one open edge of a placed tile: which edge, the board position left free beyond it,
 * the tile section using it, an integer tile-data key and an optional side. Static Create
 * overloads build instances, and static Contains helpers search lists of them by Edge or by Side.
 */
using System.Collections.Generic;
using UnityEngine;

public class EdgeData
{
    #region Properties
    public ETileEdge Edge
    {
        get;
        set;
    }

    public BoardPosition FreePosition
    {
        get;
        set;
    }

    public TileSection SectionUsed
    {
        get;
        set;
    }

    public int TileDataKey
    {
        get;
        set;
    }

    public ETileEdge Side
    {
        get;
        set;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Uses List.Find, so an empty list gives false and any matching entry gives true.
    /// </summary>
    public static bool ContainsEdge(List<EdgeData> aEdgeList, ETileEdge aEdge)
    {
        var containingEdge = aEdgeList.Find(delegate (EdgeData tEdge)
        {
            return tEdge.Edge == aEdge;
        });
        return containingEdge != null;
    }

    /// <summary>
    /// Works like ContainsEdge but tests Side. Entries built with the four-argument Create have
    /// Side set to ETileEdge.None, so they match only a query for None.
    /// </summary>
    public static bool ContainsSide(List<EdgeData> aEdgeList, ETileEdge aSide)
    {
        var containingEdge = aEdgeList.Find(delegate (EdgeData tEdge)
        {
            return tEdge.Side == aSide;
        });
        return containingEdge != null;
    }

    public static EdgeData Create(ETileEdge aEdge, TileSection aSection, int aTileDataKey, BoardPosition aPosition)
    {
        EdgeData tEdgeData = new EdgeData();
        tEdgeData.Edge = aEdge;
        tEdgeData.SectionUsed = aSection;
        tEdgeData.TileDataKey = aTileDataKey;
        tEdgeData.FreePosition = aPosition;
        tEdgeData.Side = ETileEdge.None;

        return tEdgeData;
    }

    public static EdgeData Create(ETileEdge aEdge, TileSection aSection, int aTileDataKey, BoardPosition aPosition, ETileEdge aSide)
    {
        EdgeData tEdgeData = new EdgeData();
        tEdgeData.Edge = aEdge;
        tEdgeData.SectionUsed = aSection;
        tEdgeData.TileDataKey = aTileDataKey;
        tEdgeData.FreePosition = aPosition;
        tEdgeData.Side = aSide;
        return tEdgeData;
    }

    public override string ToString()
    {
        // A missing section prints as the literal text null instead of a section type.
        string sectionUsed = "null";

        if(SectionUsed != null)
        {
            sectionUsed = TileSection.GetSectionTypeHelper(SectionUsed);
        }

        return "{EdgeData{" + Edge.ToString() + ", Section used: " + sectionUsed + ", Key: " + TileDataKey.ToString() + ", Free Position: " + FreePosition.ToString() + "}}";
    }
    #endregion // Methods
}
