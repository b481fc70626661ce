/*
 * Keeps a player's running totals, offline name, favourite colour and rate-popup state, and
 * serializes them to a binary stream in one fixed order at version 0. ResetProfilData clears only
 * the six counters and leaves the other fields as they are.
 */
using System.IO;
using Allalor.Igloo.SaveGame.Serialization;

public class ProfileData : ISerializable<ProfileData>
{
	public int m_GameWon;
	public int m_LifeTimePts;
	public int m_TotalRoads;
	public int m_TotalCastles;
	public int m_TotalAbbeys;
	public int m_GamePlayed;
	public int m_FavoriteColor;
	public string m_OfflinePlayerName;
	public bool m_IsLastGameWon;
	public bool m_ShouldRatePopupBeShown;
	public bool m_ShouldRatePopupBeShownLater;
	public int m_NbGamesPlayedLastTimeRatePopupShown;
	/// <summary>
	/// Serialized as a 64-bit long, unlike the int fields around it.
	/// </summary>
	public long m_LastTimeRatePopupDisplayed;

	public int CurVersion => 0;

	/// <summary>
	/// Version 0 is the only layout, so aVersion isn't consulted. All 13 values are read on every
	/// call, in the same order WriteBinary emits them.
	/// </summary>
	public ProfileData ReadBinary(BinaryReader aBinReader, int aVersion)
	{
		SerializerValue<int>.Read(aBinReader, out m_GameWon);
		SerializerValue<int>.Read(aBinReader, out m_LifeTimePts);
		SerializerValue<int>.Read(aBinReader, out m_TotalRoads);
		SerializerValue<int>.Read(aBinReader, out m_TotalCastles);
		SerializerValue<int>.Read(aBinReader, out m_TotalAbbeys);
		SerializerValue<int>.Read(aBinReader, out m_GamePlayed);
		SerializerValue<int>.Read(aBinReader, out m_FavoriteColor);
		SerializerValue<string>.Read(aBinReader, out m_OfflinePlayerName);
		SerializerValue<bool>.Read(aBinReader, out m_IsLastGameWon);
		SerializerValue<bool>.Read(aBinReader, out m_ShouldRatePopupBeShown);
		SerializerValue<bool>.Read(aBinReader, out m_ShouldRatePopupBeShownLater);
		SerializerValue<int>.Read(aBinReader, out m_NbGamesPlayedLastTimeRatePopupShown);
		SerializerValue<long>.Read(aBinReader, out m_LastTimeRatePopupDisplayed);
		return this;
	}

	public void WriteBinary(BinaryWriter aBinWriter)
	{
		SerializerValue<int>.Write(aBinWriter, m_GameWon);
		SerializerValue<int>.Write(aBinWriter, m_LifeTimePts);
		SerializerValue<int>.Write(aBinWriter, m_TotalRoads);
		SerializerValue<int>.Write(aBinWriter, m_TotalCastles);
		SerializerValue<int>.Write(aBinWriter, m_TotalAbbeys);
		SerializerValue<int>.Write(aBinWriter, m_GamePlayed);
		SerializerValue<int>.Write(aBinWriter, m_FavoriteColor);
		SerializerValue<string>.Write(aBinWriter, m_OfflinePlayerName);
		SerializerValue<bool>.Write(aBinWriter, m_IsLastGameWon);
		SerializerValue<bool>.Write(aBinWriter, m_ShouldRatePopupBeShown);
		SerializerValue<bool>.Write(aBinWriter, m_ShouldRatePopupBeShownLater);
		SerializerValue<int>.Write(aBinWriter, m_NbGamesPlayedLastTimeRatePopupShown);
		SerializerValue<long>.Write(aBinWriter, m_LastTimeRatePopupDisplayed);
	}

	/// <summary>
	/// Zeros games won, lifetime points, the road, castle and abbey totals and games played.
	/// Favourite colour, offline name, last-game result and the rate-popup fields keep their
	/// values.
	/// </summary>
	public void ResetProfilData()
	{
		m_GameWon = 0;
		m_LifeTimePts = 0;
		m_TotalRoads = 0;
		m_TotalCastles = 0;
		m_TotalAbbeys = 0;
		m_GamePlayed = 0;
	}
}
