using UnityEngine;
using System;

/// <summary>
/// One cell of a tile's 7×7 grid; the type is a bit mask, so a cell can carry several section kinds
/// at once.
/// </summary>
[Serializable]
public class TileSection
{
	[BitMask(typeof(ETileSectionType))]
	public int m_TileSectionType;
	[ReadOnly]
	public int DefaultRegionId;
	[NonSerialized]
	public int RegionId;
	[HideInInspector]
	public int Owner;
	
	[NonSerialized]
	public bool IsCopy;
	
	public TileSection()
	{
	}
	
	/// <summary>
	/// Returns a new section owned by aModel's key, with the same default region, and marks this
	/// source, not the new section, as copied.
	/// </summary>
	public TileSection CreateCopy(TileData aModel)
	{
		TileSection tileSection = new TileSection();
		tileSection.m_TileSectionType = this.m_TileSectionType;
		tileSection.DefaultRegionId = this.DefaultRegionId;
		tileSection.RegionId = this.RegionId;
		tileSection.Owner = aModel.m_Key;
		this.IsCopy = true;
		return tileSection;
	}
	
	/// <summary>
	/// Overwrites this section in place from aModel: its type, default region and RegionId.
	/// </summary>
	public void CopyFrom(TileSection aModel, TileData aOwner)
	{
		this.m_TileSectionType = aModel.m_TileSectionType;
		this.DefaultRegionId = aModel.DefaultRegionId;
		this.RegionId = aModel.RegionId;
		this.Owner = aOwner.m_Key;
		this.IsCopy = true;
	}
	
	/// <summary>
	/// Builds a "Type|Type" list of set flags by enum index; with no flag set the string is empty
	/// and is returned as is.
	/// </summary>
	public static string GetSectionTypeHelper(TileSection aSection)
	{
		var sectionTypes = string.Empty;
		ETileSectionType[] sectionTypeValues = (ETileSectionType[]) Enum.GetValues(typeof(ETileSectionType));
		for (int i = 0; i < sectionTypeValues.Length; i++)
		{
			if (MaskFlag.HasFlag(aSection.m_TileSectionType, i))
			{
				sectionTypes += ((ETileSectionType)i).ToString() + "|";
			}
		}
		return sectionTypes.Length == 0 ? sectionTypes : sectionTypes.Substring(0,sectionTypes.Length - 1);
	}
	
	public bool HasType(ETileSectionType aSectionType)
	{
		return MaskFlag.HasFlag(this.m_TileSectionType, (int) aSectionType);
	}
	
	/// <summary>
	/// Two sections match only when their whole masks are equal, and never when either is null.
	/// </summary>
	public static bool AreSameType(TileSection aSection, TileSection aAnotherSection)
	{
		return aSection != null && aAnotherSection != null && aSection.m_TileSectionType == aAnotherSection.m_TileSectionType;
}
	
}
