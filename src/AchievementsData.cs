/*
 * Holds one integer per achievement and moves them between memory and a binary save stream.
 * ReadBinary fills the fields in a fixed order and pulls in later groups only when the stored
 * version is high enough. WriteBinary always emits every field in that same order.
 * GetAchievementGoal, IncrementAchievementGoal and SetAchievementGoal each use the same switch
 * over AchievementList to reach the field for one achievement, so callers work by enum value
 * rather than by field. The fields are public shared state, and whatever the switches change in
 * memory is what the next WriteBinary call saves.
 */
using System.IO;
using Allalor.Igloo.SaveGame.Serialization;

/// <summary>
/// Implements ISerializable for itself, so ReadBinary returns the same instance it filled rather
/// than building a new object.
/// </summary>
public class AchievementsData : ISerializable<AchievementsData>
{
	/// <summary>
	/// All 45 fields are plain ints that start at 0 on a new instance. Their declaration order here
	/// is also the order in which they are read and written, and the three switch methods cover
	/// these same 45 fields.
	/// </summary>
	public int m_WelcomeWagon;
	public int m_TheVillageMeeple;
	public int m_LoyalSubject;
	public int m_WellMet;
	public int m_HearYeHearYe;
	public int m_KnightInShiningArmor;
	public int m_NobleOfTheCourt;
	public int m_TileProdigy;
	public int m_FarmerFrenzy;
	public int m_UnderConstruction;
	public int m_MakingConnections;
	public int m_AHigherCalling;
	public int m_RoyalRumble;
	public int m_TheLongandWindingRoad;
	public int m_Metropolis;
	public int m_SmellTheRoses;
	public int m_YouAreAWhizArd;
	public int m_HostileTakeover;
	public int m_HatchingAPlot;
	public int m_JustAroundTheRiverBend;
	public int m_Pious;
	public int m_BedAndBreakfast;
	public int m_ChurchSndState;
	public int m_SizeMatters;
	public int m_ShieldsUp;
	public int m_PigHerder;
	public int m_Builder;
	public int m_WineTrader;
	public int m_ClothTrader;
	public int m_WheatTrader;
	public int m_UltimateTrader;
	public int m_DragonFood;
	public int m_Sacrifice;
	public int m_FairyWings;
	public int m_MagicalBodyguard;
	public int m_CityGodmother;
	public int m_MagicalPortal;
	public int m_Banishment;
	public int m_FallBack;
	public int m_RoyalAcquisition;
	public int m_GingerbreadHouse;
	public int m_HolidayRun;
	public int m_PickingUpTheCrumbs;
	public int m_CrumbTastic;
	public int m_ATastyTreat;

	/// <summary>
	/// Current layout version of the data WriteBinary produces. It equals the highest gate in
	/// ReadBinary (aVersion &gt; 2), so data written now reads back fully only when ReadBinary is
	/// given a version of 3 or more.
	/// </summary>
	public int CurVersion => 3;

	/// <summary>
	/// Reads the fields in declaration order, with aVersion deciding how many trailing groups the
	/// stream holds. Fields in groups the version doesn't include are left untouched rather than
	/// zeroed: a reused instance keeps its earlier values and a fresh one keeps 0. Example:
	/// aVersion 1 reads the 25 base values plus the 6 of the first gated group, 31 ints in all, and
	/// leaves the last 14 fields as they were.
	/// </summary>
	public AchievementsData ReadBinary(BinaryReader aBinReader, int aVersion)
	{
		// These 25 values are read for every version, including 0. The stream carries no field
		// names, so position alone decides which field receives which value.
		SerializerValue<int>.Read(aBinReader, out m_WelcomeWagon);
		SerializerValue<int>.Read(aBinReader, out m_TheVillageMeeple);
		SerializerValue<int>.Read(aBinReader, out m_LoyalSubject);
		SerializerValue<int>.Read(aBinReader, out m_WellMet);
		SerializerValue<int>.Read(aBinReader, out m_HearYeHearYe);
		SerializerValue<int>.Read(aBinReader, out m_KnightInShiningArmor);
		SerializerValue<int>.Read(aBinReader, out m_NobleOfTheCourt);
		SerializerValue<int>.Read(aBinReader, out m_TileProdigy);
		SerializerValue<int>.Read(aBinReader, out m_FarmerFrenzy);
		SerializerValue<int>.Read(aBinReader, out m_UnderConstruction);
		SerializerValue<int>.Read(aBinReader, out m_MakingConnections);
		SerializerValue<int>.Read(aBinReader, out m_AHigherCalling);
		SerializerValue<int>.Read(aBinReader, out m_RoyalRumble);
		SerializerValue<int>.Read(aBinReader, out m_TheLongandWindingRoad);
		SerializerValue<int>.Read(aBinReader, out m_Metropolis);
		SerializerValue<int>.Read(aBinReader, out m_SmellTheRoses);
		SerializerValue<int>.Read(aBinReader, out m_YouAreAWhizArd);
		SerializerValue<int>.Read(aBinReader, out m_HostileTakeover);
		SerializerValue<int>.Read(aBinReader, out m_HatchingAPlot);
		SerializerValue<int>.Read(aBinReader, out m_JustAroundTheRiverBend);
		SerializerValue<int>.Read(aBinReader, out m_Pious);
		SerializerValue<int>.Read(aBinReader, out m_BedAndBreakfast);
		SerializerValue<int>.Read(aBinReader, out m_ChurchSndState);
		SerializerValue<int>.Read(aBinReader, out m_SizeMatters);
		SerializerValue<int>.Read(aBinReader, out m_ShieldsUp);
		// Version 1 added six fields after the base block. For a version-0 stream these reads are
		// skipped, because reading them would run past this object's data.
		if (aVersion > 0)
		{
			SerializerValue<int>.Read(aBinReader, out m_PigHerder);
			SerializerValue<int>.Read(aBinReader, out m_Builder);
			SerializerValue<int>.Read(aBinReader, out m_WineTrader);
			SerializerValue<int>.Read(aBinReader, out m_ClothTrader);
			SerializerValue<int>.Read(aBinReader, out m_WheatTrader);
			SerializerValue<int>.Read(aBinReader, out m_UltimateTrader);
		}
		// Version 2 adds nine more fields, read only after the version-1 group so that the layout
		// of each version extends the one before it.
		if (aVersion > 1)
		{
			SerializerValue<int>.Read(aBinReader, out m_DragonFood);
			SerializerValue<int>.Read(aBinReader, out m_Sacrifice);
			SerializerValue<int>.Read(aBinReader, out m_FairyWings);
			SerializerValue<int>.Read(aBinReader, out m_MagicalBodyguard);
			SerializerValue<int>.Read(aBinReader, out m_CityGodmother);
			SerializerValue<int>.Read(aBinReader, out m_MagicalPortal);
			SerializerValue<int>.Read(aBinReader, out m_Banishment);
			SerializerValue<int>.Read(aBinReader, out m_FallBack);
			SerializerValue<int>.Read(aBinReader, out m_RoyalAcquisition);
		}
		// Version 3, the current CurVersion, adds the last five fields, so a version-3 stream
		// holds 25 + 6 + 9 + 5 = 45 ints.
		if (aVersion > 2)
		{
			SerializerValue<int>.Read(aBinReader, out m_GingerbreadHouse);
			SerializerValue<int>.Read(aBinReader, out m_HolidayRun);
			SerializerValue<int>.Read(aBinReader, out m_PickingUpTheCrumbs);
			SerializerValue<int>.Read(aBinReader, out m_CrumbTastic);
			SerializerValue<int>.Read(aBinReader, out m_ATastyTreat);
		}
		// Returning this lets the caller use the result of ReadBinary directly as the loaded
		// object.
		return this;
	}

	/// <summary>
	/// Writes all 45 fields with no version check, in exactly the order ReadBinary uses for version
	/// 3, so the output always has the CurVersion layout. Adding or moving a field here without the
	/// same change in ReadBinary and CurVersion would shift every later value on load.
	/// </summary>
	public void WriteBinary(BinaryWriter aBinWriter)
	{
		SerializerValue<int>.Write(aBinWriter, m_WelcomeWagon);
		SerializerValue<int>.Write(aBinWriter, m_TheVillageMeeple);
		SerializerValue<int>.Write(aBinWriter, m_LoyalSubject);
		SerializerValue<int>.Write(aBinWriter, m_WellMet);
		SerializerValue<int>.Write(aBinWriter, m_HearYeHearYe);
		SerializerValue<int>.Write(aBinWriter, m_KnightInShiningArmor);
		SerializerValue<int>.Write(aBinWriter, m_NobleOfTheCourt);
		SerializerValue<int>.Write(aBinWriter, m_TileProdigy);
		SerializerValue<int>.Write(aBinWriter, m_FarmerFrenzy);
		SerializerValue<int>.Write(aBinWriter, m_UnderConstruction);
		SerializerValue<int>.Write(aBinWriter, m_MakingConnections);
		SerializerValue<int>.Write(aBinWriter, m_AHigherCalling);
		SerializerValue<int>.Write(aBinWriter, m_RoyalRumble);
		SerializerValue<int>.Write(aBinWriter, m_TheLongandWindingRoad);
		SerializerValue<int>.Write(aBinWriter, m_Metropolis);
		SerializerValue<int>.Write(aBinWriter, m_SmellTheRoses);
		SerializerValue<int>.Write(aBinWriter, m_YouAreAWhizArd);
		SerializerValue<int>.Write(aBinWriter, m_HostileTakeover);
		SerializerValue<int>.Write(aBinWriter, m_HatchingAPlot);
		SerializerValue<int>.Write(aBinWriter, m_JustAroundTheRiverBend);
		SerializerValue<int>.Write(aBinWriter, m_Pious);
		SerializerValue<int>.Write(aBinWriter, m_BedAndBreakfast);
		SerializerValue<int>.Write(aBinWriter, m_ChurchSndState);
		SerializerValue<int>.Write(aBinWriter, m_SizeMatters);
		SerializerValue<int>.Write(aBinWriter, m_ShieldsUp);
		// The values from here on belong to the groups that ReadBinary gates by version. They are
		// written unconditionally because the output always uses the current layout.
		SerializerValue<int>.Write(aBinWriter, m_PigHerder);
		SerializerValue<int>.Write(aBinWriter, m_Builder);
		SerializerValue<int>.Write(aBinWriter, m_WineTrader);
		SerializerValue<int>.Write(aBinWriter, m_ClothTrader);
		SerializerValue<int>.Write(aBinWriter, m_WheatTrader);
		SerializerValue<int>.Write(aBinWriter, m_UltimateTrader);
		SerializerValue<int>.Write(aBinWriter, m_DragonFood);
		SerializerValue<int>.Write(aBinWriter, m_Sacrifice);
		SerializerValue<int>.Write(aBinWriter, m_FairyWings);
		SerializerValue<int>.Write(aBinWriter, m_MagicalBodyguard);
		SerializerValue<int>.Write(aBinWriter, m_CityGodmother);
		SerializerValue<int>.Write(aBinWriter, m_MagicalPortal);
		SerializerValue<int>.Write(aBinWriter, m_Banishment);
		SerializerValue<int>.Write(aBinWriter, m_FallBack);
		SerializerValue<int>.Write(aBinWriter, m_RoyalAcquisition);
		SerializerValue<int>.Write(aBinWriter, m_GingerbreadHouse);
		SerializerValue<int>.Write(aBinWriter, m_HolidayRun);
		SerializerValue<int>.Write(aBinWriter, m_PickingUpTheCrumbs);
		SerializerValue<int>.Write(aBinWriter, m_CrumbTastic);
		SerializerValue<int>.Write(aBinWriter, m_ATastyTreat);
	}

	/// <summary>
	/// Returns the stored value for one achievement by mapping each AchievementList case to its
	/// field. The mapping is the same in all three switch methods, so a new achievement needs a
	/// case in each of them as well as a place in the read and write order.
	/// </summary>
	public int GetAchievementGoal(AchievementList aAchievement)
	{
		switch (aAchievement)
		{
		case AchievementList.WELCOME_WAGON:
			return m_WelcomeWagon;
		case AchievementList.THE_VILLAGE_MEEPLE:
			return m_TheVillageMeeple;
		case AchievementList.LOYAL_SUBJECT:
			return m_LoyalSubject;
		case AchievementList.WELL_MET:
			return m_WellMet;
		case AchievementList.HEAR_YE_HEAR_YE:
			return m_HearYeHearYe;
		case AchievementList.KNIGHT_IN_SHINING_ARMOR:
			return m_KnightInShiningArmor;
		case AchievementList.NOBLE_OF_THE_COURT:
			return m_NobleOfTheCourt;
		case AchievementList.TILE_PRODIGY:
			return m_TileProdigy;
		case AchievementList.FARMER_FRENZY:
			return m_FarmerFrenzy;
		case AchievementList.UNDER_CONSTRUCTION:
			return m_UnderConstruction;
		case AchievementList.MAKING_CONNECTIONS:
			return m_MakingConnections;
		case AchievementList.A_HIGHER_CALLING:
			return m_AHigherCalling;
		case AchievementList.ROYAL_RUMBLE:
			return m_RoyalRumble;
		case AchievementList.THE_LONG_AND_WINDING_ROAD:
			return m_TheLongandWindingRoad;
		case AchievementList.METROPOLIS:
			return m_Metropolis;
		case AchievementList.SMELL_THE_ROSES:
			return m_SmellTheRoses;
		case AchievementList.YOU_ARE_A_WHIZ_ARD:
			return m_YouAreAWhizArd;
		case AchievementList.HOSTILE_TAKEOVER:
			return m_HostileTakeover;
		case AchievementList.HATCHING_A_PLOT:
			return m_HatchingAPlot;
		case AchievementList.JUST_AROUND_THE_RIVER_BEND:
			return m_JustAroundTheRiverBend;
		case AchievementList.PIOUS:
			return m_Pious;
		case AchievementList.BED_AND_BREAKFAST:
			return m_BedAndBreakfast;
		// CHURCH_AND_STATE maps to m_ChurchSndState, and further down MAGIC_PORTAL maps to
		// m_MagicalPortal. These field names differ from their case names, so trace an achievement
		// by its case rather than by searching for a matching field name.
		case AchievementList.CHURCH_AND_STATE:
			return m_ChurchSndState;
		case AchievementList.SIZE_MATTERS:
			return m_SizeMatters;
		case AchievementList.SHIELDS_UP:
			return m_ShieldsUp;
		case AchievementList.PIG_HERDER:
			return m_PigHerder;
		case AchievementList.BUILDER:
			return m_Builder;
		case AchievementList.WINE_TRADER:
			return m_WineTrader;
		case AchievementList.CLOTH_TRADER:
			return m_ClothTrader;
		case AchievementList.WHEAT_TRADER:
			return m_WheatTrader;
		case AchievementList.ULTIMATE_TRADER:
			return m_UltimateTrader;
		case AchievementList.DRAGON_FOOD:
			return m_DragonFood;
		case AchievementList.SACRIFICE:
			return m_Sacrifice;
		case AchievementList.FAIRY_WINGS:
			return m_FairyWings;
		case AchievementList.MAGICAL_BODYGUARD:
			return m_MagicalBodyguard;
		case AchievementList.CITY_GODMOTHER:
			return m_CityGodmother;
		case AchievementList.MAGIC_PORTAL:
			return m_MagicalPortal;
		case AchievementList.BANISHMENT:
			return m_Banishment;
		case AchievementList.FALL_BACK:
			return m_FallBack;
		case AchievementList.ROYAL_ACQUISITION:
			return m_RoyalAcquisition;
		case AchievementList.GINGERBREAD_HOUSE:
			return m_GingerbreadHouse;
		case AchievementList.HOLIDAY_RUN:
			return m_HolidayRun;
		case AchievementList.PICKING_UP_THE_CRUMBS:
			return m_PickingUpTheCrumbs;
		case AchievementList.CRUMB_TASTIC:
			return m_CrumbTastic;
		case AchievementList.A_TASTY_TREAT:
			return m_ATastyTreat;
		// Any AchievementList value without a case here returns -1 and reads no field.
		default:
			return -1;
		}
	}

	/// <summary>
	/// Adds one to the chosen achievement's field and returns the value it had before the change,
	/// because each case uses postfix ++. Example: if m_Pious is 4,
	/// IncrementAchievementGoal(AchievementList.PIOUS) returns 4 and leaves the field at 5. Only
	/// memory changes; the new value reaches the save stream on the next WriteBinary call.
	/// </summary>
	public int IncrementAchievementGoal(AchievementList aAchievement)
	{
		switch (aAchievement)
		{
		case AchievementList.WELCOME_WAGON:
			return m_WelcomeWagon++;
		case AchievementList.THE_VILLAGE_MEEPLE:
			return m_TheVillageMeeple++;
		case AchievementList.LOYAL_SUBJECT:
			return m_LoyalSubject++;
		case AchievementList.WELL_MET:
			return m_WellMet++;
		case AchievementList.HEAR_YE_HEAR_YE:
			return m_HearYeHearYe++;
		case AchievementList.KNIGHT_IN_SHINING_ARMOR:
			return m_KnightInShiningArmor++;
		case AchievementList.NOBLE_OF_THE_COURT:
			return m_NobleOfTheCourt++;
		case AchievementList.TILE_PRODIGY:
			return m_TileProdigy++;
		case AchievementList.FARMER_FRENZY:
			return m_FarmerFrenzy++;
		case AchievementList.UNDER_CONSTRUCTION:
			return m_UnderConstruction++;
		case AchievementList.MAKING_CONNECTIONS:
			return m_MakingConnections++;
		case AchievementList.A_HIGHER_CALLING:
			return m_AHigherCalling++;
		case AchievementList.ROYAL_RUMBLE:
			return m_RoyalRumble++;
		case AchievementList.THE_LONG_AND_WINDING_ROAD:
			return m_TheLongandWindingRoad++;
		case AchievementList.METROPOLIS:
			return m_Metropolis++;
		case AchievementList.SMELL_THE_ROSES:
			return m_SmellTheRoses++;
		case AchievementList.YOU_ARE_A_WHIZ_ARD:
			return m_YouAreAWhizArd++;
		case AchievementList.HOSTILE_TAKEOVER:
			return m_HostileTakeover++;
		case AchievementList.HATCHING_A_PLOT:
			return m_HatchingAPlot++;
		case AchievementList.JUST_AROUND_THE_RIVER_BEND:
			return m_JustAroundTheRiverBend++;
		case AchievementList.PIOUS:
			return m_Pious++;
		case AchievementList.BED_AND_BREAKFAST:
			return m_BedAndBreakfast++;
		case AchievementList.CHURCH_AND_STATE:
			return m_ChurchSndState++;
		case AchievementList.SIZE_MATTERS:
			return m_SizeMatters++;
		case AchievementList.SHIELDS_UP:
			return m_ShieldsUp++;
		case AchievementList.PIG_HERDER:
			return m_PigHerder++;
		case AchievementList.BUILDER:
			return m_Builder++;
		case AchievementList.WINE_TRADER:
			return m_WineTrader++;
		case AchievementList.CLOTH_TRADER:
			return m_ClothTrader++;
		case AchievementList.WHEAT_TRADER:
			return m_WheatTrader++;
		case AchievementList.ULTIMATE_TRADER:
			return m_UltimateTrader++;
		case AchievementList.DRAGON_FOOD:
			return m_DragonFood++;
		case AchievementList.SACRIFICE:
			return m_Sacrifice++;
		case AchievementList.FAIRY_WINGS:
			return m_FairyWings++;
		case AchievementList.MAGICAL_BODYGUARD:
			return m_MagicalBodyguard++;
		case AchievementList.CITY_GODMOTHER:
			return m_CityGodmother++;
		case AchievementList.MAGIC_PORTAL:
			return m_MagicalPortal++;
		case AchievementList.BANISHMENT:
			return m_Banishment++;
		case AchievementList.FALL_BACK:
			return m_FallBack++;
		case AchievementList.ROYAL_ACQUISITION:
			return m_RoyalAcquisition++;
		case AchievementList.GINGERBREAD_HOUSE:
			return m_GingerbreadHouse++;
		case AchievementList.HOLIDAY_RUN:
			return m_HolidayRun++;
		case AchievementList.PICKING_UP_THE_CRUMBS:
			return m_PickingUpTheCrumbs++;
		case AchievementList.CRUMB_TASTIC:
			return m_CrumbTastic++;
		case AchievementList.A_TASTY_TREAT:
			return m_ATastyTreat++;
		// An unmatched value changes no field and returns -1.
		default:
			return -1;
		}
	}

	/// <summary>
	/// Overwrites the chosen field with aValue and returns the value of the assignment expression,
	/// which is aValue itself, so a call with 7 returns 7. Any int is accepted, with no range check
	/// and no comparison against the earlier value.
	/// </summary>
	public int SetAchievementGoal(AchievementList aAchievement, int aValue)
	{
		switch (aAchievement)
		{
		case AchievementList.WELCOME_WAGON:
			return m_WelcomeWagon = aValue;
		case AchievementList.THE_VILLAGE_MEEPLE:
			return m_TheVillageMeeple = aValue;
		case AchievementList.LOYAL_SUBJECT:
			return m_LoyalSubject = aValue;
		case AchievementList.WELL_MET:
			return m_WellMet = aValue;
		case AchievementList.HEAR_YE_HEAR_YE:
			return m_HearYeHearYe = aValue;
		case AchievementList.KNIGHT_IN_SHINING_ARMOR:
			return m_KnightInShiningArmor = aValue;
		case AchievementList.NOBLE_OF_THE_COURT:
			return m_NobleOfTheCourt = aValue;
		case AchievementList.TILE_PRODIGY:
			return m_TileProdigy = aValue;
		case AchievementList.FARMER_FRENZY:
			return m_FarmerFrenzy = aValue;
		case AchievementList.UNDER_CONSTRUCTION:
			return m_UnderConstruction = aValue;
		case AchievementList.MAKING_CONNECTIONS:
			return m_MakingConnections = aValue;
		case AchievementList.A_HIGHER_CALLING:
			return m_AHigherCalling = aValue;
		case AchievementList.ROYAL_RUMBLE:
			return m_RoyalRumble = aValue;
		case AchievementList.THE_LONG_AND_WINDING_ROAD:
			return m_TheLongandWindingRoad = aValue;
		case AchievementList.METROPOLIS:
			return m_Metropolis = aValue;
		case AchievementList.SMELL_THE_ROSES:
			return m_SmellTheRoses = aValue;
		case AchievementList.YOU_ARE_A_WHIZ_ARD:
			return m_YouAreAWhizArd = aValue;
		case AchievementList.HOSTILE_TAKEOVER:
			return m_HostileTakeover = aValue;
		case AchievementList.HATCHING_A_PLOT:
			return m_HatchingAPlot = aValue;
		case AchievementList.JUST_AROUND_THE_RIVER_BEND:
			return m_JustAroundTheRiverBend = aValue;
		case AchievementList.PIOUS:
			return m_Pious = aValue;
		case AchievementList.BED_AND_BREAKFAST:
			return m_BedAndBreakfast = aValue;
		case AchievementList.CHURCH_AND_STATE:
			return m_ChurchSndState = aValue;
		case AchievementList.SIZE_MATTERS:
			return m_SizeMatters = aValue;
		case AchievementList.SHIELDS_UP:
			return m_ShieldsUp = aValue;
		case AchievementList.PIG_HERDER:
			return m_PigHerder = aValue;
		case AchievementList.BUILDER:
			return m_Builder = aValue;
		case AchievementList.WINE_TRADER:
			return m_WineTrader = aValue;
		case AchievementList.CLOTH_TRADER:
			return m_ClothTrader = aValue;
		case AchievementList.WHEAT_TRADER:
			return m_WheatTrader = aValue;
		case AchievementList.ULTIMATE_TRADER:
			return m_UltimateTrader = aValue;
		case AchievementList.DRAGON_FOOD:
			return m_DragonFood = aValue;
		case AchievementList.SACRIFICE:
			return m_Sacrifice = aValue;
		case AchievementList.FAIRY_WINGS:
			return m_FairyWings = aValue;
		case AchievementList.MAGICAL_BODYGUARD:
			return m_MagicalBodyguard = aValue;
		case AchievementList.CITY_GODMOTHER:
			return m_CityGodmother = aValue;
		case AchievementList.MAGIC_PORTAL:
			return m_MagicalPortal = aValue;
		case AchievementList.BANISHMENT:
			return m_Banishment = aValue;
		case AchievementList.FALL_BACK:
			return m_FallBack = aValue;
		case AchievementList.ROYAL_ACQUISITION:
			return m_RoyalAcquisition = aValue;
		case AchievementList.GINGERBREAD_HOUSE:
			return m_GingerbreadHouse = aValue;
		case AchievementList.HOLIDAY_RUN:
			return m_HolidayRun = aValue;
		case AchievementList.PICKING_UP_THE_CRUMBS:
			return m_PickingUpTheCrumbs = aValue;
		case AchievementList.CRUMB_TASTIC:
			return m_CrumbTastic = aValue;
		case AchievementList.A_TASTY_TREAT:
			return m_ATastyTreat = aValue;
		// No field is written for an unmatched value, and -1 comes back instead of aValue.
		default:
			return -1;
		}
	}
}
