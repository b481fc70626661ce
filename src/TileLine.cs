/*
 * One row of seven grid sections with copy helpers and an edge comparison. CreateCopy returns a
 * new line of new sections owned by the given tile's key and flags this source line as copied,
 * while CopyFrom overwrites its own sections in place and flags itself. The == operator decides
 * whether two rows match as tile edges.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class TileLine
{
	public bool IsCopy;

	public TileSection[] m_TileLine = new TileSection[TileData.GRIDLENGTH];
	public TileSection MiddleSection
	{
		get { return m_TileLine[TileData.GRIDMIDDLE]; }
	}

	public TileLine CreateCopy(TileData aModel)
	{
		TileLine line = new TileLine();
		for(int i = 0 ; i < TileData.GRIDLENGTH ; ++i)
		{
			line.m_TileLine[i] = m_TileLine[i].CreateCopy(aModel);
		}
		IsCopy = true;
		return line;
	}

	public void CopyFrom(TileLine aModel, TileData aOwner)
	{
		for(int i = 0 ; i < TileData.GRIDLENGTH ; ++i)
		{
			m_TileLine[i].CopyFrom(aModel.m_TileLine[i], aOwner);
		}
		IsCopy = true;
	}

	public static bool operator==(TileLine t1, TileLine t2)
	{
		// Rows of different length never match.
		if(t1.m_TileLine.Length != t2.m_TileLine.Length)
		{
			return false;
		}
		// Compares cells 1 to 5 and skips the two corner cells; two cells match when their masks
		// share a bit.
		for (int i = TileData.GRIDMIDDLE-2; i < t1.m_TileLine.Length - 1; ++i)
		{
			// Cells with no common bit still pass when they pair river with road, river with
			// RiverRoad, or RiverRoad with road, as the checks below spell out side by side.
			if ((t1.m_TileLine[i].m_TileSectionType & t2.m_TileLine[i].m_TileSectionType) == 0)
			{
				//Collision road-river
			    if (MaskFlag.HasFlag(t1.m_TileLine[i].m_TileSectionType, (int)ETileSectionType.River)
			        && MaskFlag.HasFlag(t2.m_TileLine[i].m_TileSectionType, (int)ETileSectionType.Road)
			        || MaskFlag.HasFlag(t2.m_TileLine[i].m_TileSectionType, (int)ETileSectionType.River)
			        && MaskFlag.HasFlag(t1.m_TileLine[i].m_TileSectionType, (int)ETileSectionType.Road)
			        || MaskFlag.HasFlag(t2.m_TileLine[i].m_TileSectionType, (int)ETileSectionType.River)
			        && MaskFlag.HasFlag(t1.m_TileLine[i].m_TileSectionType, (int)ETileSectionType.RiverRoad)
			        || MaskFlag.HasFlag(t2.m_TileLine[i].m_TileSectionType, (int)ETileSectionType.RiverRoad)
			        && MaskFlag.HasFlag(t1.m_TileLine[i].m_TileSectionType, (int)ETileSectionType.Road))
			    {
			        continue;
			    }
				return false;
			}
		}
		return true;
	}

	public static bool operator!=(TileLine t1, TileLine t2)
	{
		return !(t1 == t2);
	}

	/// <summary>
	/// Equals and GetHashCode keep reference identity, so Equals can be false where == is true.
	/// </summary>
	public override bool Equals(object obj)
	{
		return base.Equals(obj);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public bool Contains(ETileSectionType aType)
	{
		// Looks only at cells 1 to 5, not the two ends.
		for(int i = 1 ; i < this.m_TileLine.Length - 1 ; ++i)
		{
			if(MaskFlag.HasFlag(this.m_TileLine[i].m_TileSectionType, (int)aType))
			{
				return true;
			}
		}
		return false;
	}

    /// <summary>
    /// Check if the Middle section of the tile has the wanted ETileSectionType
    /// </summary>
	public bool IsMiddleSectionTypeEqual(ETileSectionType aType)
	{
	    return MaskFlag.HasFlag(this.m_TileLine[TileData.GRIDMIDDLE].m_TileSectionType, (int) aType);
	}

	public List<int> GetRegionIds()
	{
		List<int> regions = new List<int>();
		// Collects distinct positive RegionIds from cells 1 to 5 in first-seen order; zero and
		// negative ids are left out.
		for(int i = 1 ; i < this.m_TileLine.Length - 1 ; ++i)
		{
			if(regions.Contains(this.m_TileLine[i].RegionId) == false && this.m_TileLine[i].RegionId > 0)
			{
				regions.Add(this.m_TileLine[i].RegionId);
			}
		}
		return regions;
	}
}
