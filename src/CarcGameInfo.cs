/*
 * Holds the setup of one game: seats mapped to players, a version bitmask and an option bitmask,
 * the current player and a CarcGameState that each Reset replaces. The constructor runs Reset,
 * which brings back the offline base-game defaults. The version and option methods edit the two
 * masks; of these, only adding or removing a single expansion raises an event, and setting a whole
 * mask raises none. The player methods read and write PlayersBySlotIndex, whose seat keys come
 * from callers and need not be contiguous. ExtractGameData reads an online configuration's bytes
 * through CarcGameState.ReadMessage and takes both masks from its start event.
 */
using System;
using System.Collections.Generic;
using LorvaTor.TutorialModule;

/// <summary>
/// What a game is made of before and while it runs: the players by seat, the versions and options,
/// the current player and the game state, plus the online lists (friends, ignores, lobby).
/// </summary>
public class CarcGameInfo
{
    private string m_Name;
    /// <summary>
    /// The option mask is private: it is changed through AddOption, RemoveOption and SetOption and
    /// read through IsOptionEnabled.
    /// </summary>
    private MaskFlag m_GameOptions = new MaskFlag();

    public Action<AsmodeePlayer> OnCurrentPlayerChanged;
    public Action<AsmodeePlayer> OnDoubleTurn;
    public Action<AsmodeePlayer> OnGingerMeeplePlacement;
    /// <summary>
    /// In this class these two are raised only by AddExpansion and RemoveExpansion, never by
    /// SetExpansion, ResetExpansions or Reset.
    /// </summary>
    public Action<EGameVersion> OnGameVersionAdded;
    public Action<EGameVersion> OnGameVersionRemoved;

    /// <summary>
    /// Seat index to player. PlayerCount is the number of entries, not the highest seat plus one.
    /// </summary>
    public Dictionary<int, AsmodeePlayer> PlayersBySlotIndex = new Dictionary<int, AsmodeePlayer>();
    public MaskFlag GameVersions = new MaskFlag();
    public List<AsmodeePlayer> Friends = new List<AsmodeePlayer>();
    public List<AsmodeePlayer> Ignores = new List<AsmodeePlayer>();
    public List<AsmodeePlayer> MainLobbyPlayers = new List<AsmodeePlayer>();

    public AsmodeePlayer CurrentPlayer { get; set; }
    public CarcGameState CarcGameState { get; private set; }
    public bool IsOnline { get; set; }
    public bool IsPrivate { get; set; }
    public bool IsRanked { get; set; }
    public bool IsAiWaitDebug { get; set; }
    public bool WaitAI { get; set; }
    public bool IsAIFunctionalTest { get; set; }

    public CarcGameInfo(string aName)
    {
        Reset(aName);
    }

    public CarcGameState GameState
    {
        get { return CarcGameState; }
    }

    public int PlayerCount
    {
        get { return PlayersBySlotIndex.Count; }
    }

    /// <summary>
    /// Back to an empty offline base game with no players and a new game state.
    /// </summary>
    public void Reset(string aName = null)
    {
        // A null name keeps the previous one, so Reset() with no argument clears the game but
        // keeps its name.
        if (aName != null)
        {
            m_Name = aName;
        }
        PlayersBySlotIndex.Clear();
        CurrentPlayer = null;
        // A fresh state drops the old event log, and with it every colour picked earlier, since
        // GetAvailablePlayerColor reads picks from that log.
        CarcGameState = new CarcGameState();
        // Only the base game's bit is left set, so any expansion chosen before is dropped.
        GameVersions.FlagValue = 1 << (int)EGameVersion.Base;
        m_GameOptions.ClearAllFlags();
        IsOnline = false;
        IsPrivate = false;
        IsRanked = false;
        IsAiWaitDebug = false;
        WaitAI = false;
        IsAIFunctionalTest = false;
    }

    #region Versions and options

    public void ResetExpansions()
    {
        GameVersions.FlagValue = 1 << (int)EGameVersion.Base;
    }

    public void AddExpansion(EGameVersion aVersion)
    {
        GameVersions.AddFlag((int)aVersion);
        if (OnGameVersionAdded != null)
        {
            OnGameVersionAdded(aVersion);
        }
    }

    public void RemoveExpansion(EGameVersion aVersion)
    {
        GameVersions.RemoveFlag((int)aVersion);
        if (OnGameVersionRemoved != null)
        {
            OnGameVersionRemoved(aVersion);
        }
    }

    /// <summary>
    /// Replaces the whole mask as given; the base bit is not added for the caller and no version
    /// event is raised.
    /// </summary>
    public void SetExpansion(int aVersionMask)
    {
        GameVersions.FlagValue = aVersionMask;
    }

    public void AddOption(EGameOption aOption)
    {
        m_GameOptions.AddFlag((int)aOption);
    }

    public void RemoveOption(EGameOption aOption)
    {
        m_GameOptions.RemoveFlag((int)aOption);
    }

    public void SetOption(int aOptionMask)
    {
        m_GameOptions.FlagValue = aOptionMask;
    }

    public bool IsOptionEnabled(EGameOption aOption)
    {
        return m_GameOptions.HasFlag((int)aOption);
    }

    #endregion

    #region Players

    /// <summary>
    /// Seats a new local player: a human for None, otherwise an AI of the level the type names.
    /// </summary>
    public void AddPlayer(ECreatePlayerType aType, string aName, int aLocalPlayerId, int aWWWPlayerId, int aSlotIndex)
    {
        CarcPlayer tPlayer = new CarcPlayer(aType, aLocalPlayerId, aWWWPlayerId, aName);
        // None means a human. Every other type is an AI whose level is its distance from AIEasy,
        // so AIEasy itself gives level 0 cast to EAILevel.
        if (aType == ECreatePlayerType.None)
        {
            tPlayer.Agent = new HumanAgent();
        }
        else
        {
            tPlayer.Agent = new AIAgent((EAILevel)(aType - ECreatePlayerType.AIEasy));
        }
        // The indexer overwrites a seat that is already taken rather than rejecting it.
        PlayersBySlotIndex[aSlotIndex] = tPlayer;
    }

    public void AddPlayer(CarcPlayer aPlayer)
    {
        // Seats the player at the current count. With seats 0 and 2 taken the count is 2, so the
        // player lands on seat 2 and replaces whoever sat there.
        PlayersBySlotIndex[PlayersBySlotIndex.Count] = aPlayer;
    }

    public AsmodeePlayer AddPlayer(AsmodeePlayer aPlayer, int aSlotIndex)
    {
        PlayersBySlotIndex[aSlotIndex] = aPlayer;
        return aPlayer;
    }

    public void RemovePlayer(int aSlotIndex)
    {
        // The other seats keep their numbers; nothing renumbers them after a removal.
        PlayersBySlotIndex.Remove(aSlotIndex);
    }

    public void RemoveAllPlayer()
    {
        PlayersBySlotIndex.Clear();
    }

    public AsmodeePlayer GetPlayerByLocalId(int aLocalPlayerId)
    {
        // If two seated players share a local id, the first in the dictionary's enumeration order
        // is returned.
        foreach (AsmodeePlayer tPlayer in PlayersBySlotIndex.Values)
        {
            if (tPlayer.LocalPlayerID == aLocalPlayerId)
            {
                return tPlayer;
            }
        }
        return null;
    }

    public CarcPlayer GetCarcPlayer(int aLocalPlayerId)
    {
        // Null both when no seated player has the id and when that player is not a CarcPlayer.
        return GetPlayerByLocalId(aLocalPlayerId) as CarcPlayer;
    }

    public AsmodeePlayer GetPlayerWithWWWId(int aWWWPlayerId)
    {
        foreach (AsmodeePlayer tPlayer in PlayersBySlotIndex.Values)
        {
            if (tPlayer.WWWPlayerID == aWWWPlayerId)
            {
                return tPlayer;
            }
        }
        return null;
    }

    public AsmodeePlayer GetFriend(int aWWWPlayerId)
    {
        // Searches the friend list, not the seated players.
        return Friends.Find(p => p.WWWPlayerID == aWWWPlayerId);
    }

    public AsmodeePlayer GetPlayerAtIndex(int aSlotIndex)
    {
        AsmodeePlayer tPlayer;
        PlayersBySlotIndex.TryGetValue(aSlotIndex, out tPlayer);
        return tPlayer;
    }

    /// <summary>
    /// The seat of a player, or -1.
    /// </summary>
    public int GetIndexByPlayer(int aLocalPlayerId)
    {
        foreach (KeyValuePair<int, AsmodeePlayer> tSeat in PlayersBySlotIndex)
        {
            if (tSeat.Value.LocalPlayerID == aLocalPlayerId)
            {
                return tSeat.Key;
            }
        }
        return -1;
    }

    public List<int> GetLocalPlayerIdList()
    {
        List<int> tIds = new List<int>();
        foreach (AsmodeePlayer tPlayer in PlayersBySlotIndex.Values)
        {
            tIds.Add(tPlayer.LocalPlayerID);
        }
        return tIds;
    }

    /// <summary>
    /// The palette indices no player has picked yet.
    /// </summary>
    public List<int> GetAvailablePlayerColor()
    {
        // Starts with every palette index from 0 to the length of m_PlayerColor minus one, then
        // removes each seated player's pick. A player with no pick yields -1, whose removal
        // changes nothing. For example, 5 colours with picks 1 and 3 leave 0, 2, 4.
        List<int> tColors = new List<int>();
        for (int i = 0; i < MonoSingleton<GameManager>.Instance.m_PlayerColor.Length; i++)
        {
            tColors.Add(i);
        }
        foreach (AsmodeePlayer tPlayer in PlayersBySlotIndex.Values)
        {
            tColors.Remove(CarcGameState.GetPickedColor(tPlayer.LocalPlayerID));
        }
        return tColors;
    }

    public bool IsMyPlayerTurn()
    {
        // False when there is no current player, so before the first turn it is never the local
        // player's turn.
        return CurrentPlayer != null && CurrentPlayer.IsMe();
    }

    #endregion

    /// <summary>
    /// True while a tutorial scene runs (its tutorial manager exists).
    /// </summary>
    public bool IsTutorial()
    {
        return TutorialManager.Instance != null || LHTutorialManager.Instance != null;
    }

    /// <summary>
    /// Counts the current player's online clock down by the time since the last frame.
    /// </summary>
    public void DecreaseClock()
    {
        // Counts only while time is left. The last step can take the clock below zero, and after
        // that it stops counting.
        if (CurrentPlayer != null && CurrentPlayer.RemainingTime > TimeSpan.Zero)
        {
            // Subtracts the last frame's duration, so calling this more than once in a frame
            // counts that frame again.
            CurrentPlayer.RemainingTime -= TimeSpan.FromSeconds(UnityEngine.Time.deltaTime);
        }
    }

    /// <summary>
    /// The version and option masks and the events an online game's configuration carries: its data
    /// is a game message with the game's first events (CarcGameState.WriteMessage).
    /// </summary>
    public CarcGameConfigurationData ExtractGameData(com.zenmerix.async.GameConfiguration aConfiguration)
    {
        CarcGameConfigurationData tData = new CarcGameConfigurationData();
        // The events are written straight into tData.Events; the returned message itself is not
        // used here.
        CarcGameState.ReadMessage(aConfiguration.data, tData.Events);
        RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent tStart = tData.Events.Find(e => e is RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent) as RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent;
        // Without a start event the masks fall back to the base game alone and no options, the
        // same values Reset sets.
        tData.GameVersions = tStart != null ? tStart.Expansion : 1 << (int)EGameVersion.Base;
        tData.GameOptions = tStart != null ? tStart.Option : 0;
        return tData;
    }
}
