using System;
using System.Collections.Generic;
using allalor.screenmanager;
using UnityEngine;

/// <summary>
/// The seats of a new game: how many local humans and which AI levels, or in a game with friends
/// the seats the invitation screen left. The choice is kept in the game prefs and turned into the
/// game's players when the set-up moves on.
/// </summary>
public class PlayerSelection : MonoBehaviour
{
    public Action<int> OnPlayerCountChange;

    int m_NbHumanPlayers = 1;
    List<int> m_AILevels = new List<int>() { (int)ECreatePlayerType.AIMedium };
    bool m_IsOnlineGame;
    // The seats with the friends invited, once the invitation screen has closed.
    Dictionary<int, AsmodeePlayer> m_InvitedSeats;

    int PlayerCount
    {
        get { return m_InvitedSeats != null ? m_InvitedSeats.Count : m_NbHumanPlayers + m_AILevels.Count; }
    }

    public void Initialize(bool aIsOnlineGame, bool aIsPrivateGame, bool aLoadPrefs)
    {
        m_IsOnlineGame = aIsOnlineGame;
        GamePrefsData aPrefs = MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs;
        int aNbHumans = aIsOnlineGame ? aPrefs.m_NbOnlineHumanPlayers : aPrefs.m_NbLocalHumanPlayers;
        if (aLoadPrefs && aNbHumans + aPrefs.m_AILevel.Count >= 2)
        {
            m_NbHumanPlayers = Mathf.Max(1, aNbHumans);
            m_AILevels = new List<int>(aPrefs.m_AILevel);
        }
        RaisePlayerCountChange();
    }

    #region Seat buttons
    /// <summary>One human seat more, up to GameManager.MAX_PLAYERS seats.</summary>
    public void OnAddHumanClick()
    {
        if (PlayerCount < GameManager.MAX_PLAYERS)
        {
            m_NbHumanPlayers++;
            RaisePlayerCountChange();
        }
    }

    /// <summary>One human seat less; one human always stays.</summary>
    public void OnRemoveHumanClick()
    {
        if (m_NbHumanPlayers > 1)
        {
            m_NbHumanPlayers--;
            RaisePlayerCountChange();
        }
    }

    /// <summary>One AI seat more, at the medium level, up to GameManager.MAX_PLAYERS seats.</summary>
    public void OnAddAIClick()
    {
        if (PlayerCount < GameManager.MAX_PLAYERS)
        {
            m_AILevels.Add((int)ECreatePlayerType.AIMedium);
            RaisePlayerCountChange();
        }
    }

    public void OnRemoveAIClick(int aIndex)
    {
        m_AILevels.RemoveAt(aIndex);
        RaisePlayerCountChange();
    }

    /// <summary>
    /// A game with friends: the invitation screen opens on the seats, where friends are seated; the
    /// seats it leaves are the game's.
    /// </summary>
    public void OnInviteFriendClick()
    {
        CarcGameInfo aInfo = MonoSingleton<GameManager>.Instance.GameInfo;
        aInfo.RemoveAllPlayer();
        AddPlayersToGameInfo();
        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.InviteFriendScreen).Closed += aResponse =>
        {
            m_InvitedSeats = new Dictionary<int, AsmodeePlayer>(aInfo.PlayersBySlotIndex);
            RaisePlayerCountChange();
        };
    }

    /// <summary>The next level of that AI seat, from expert back to easy.</summary>
    public void OnAILevelClick(int aIndex)
    {
        m_AILevels[aIndex] = m_AILevels[aIndex] % (int)ECreatePlayerType.AIExpert + 1;
    }
    #endregion

    void RaisePlayerCountChange()
    {
        if (OnPlayerCountChange != null)
        {
            OnPlayerCountChange(PlayerCount);
        }
    }

    public void AddPlayersToGameInfo()
    {
        if (m_InvitedSeats != null)
        {
            foreach (KeyValuePair<int, AsmodeePlayer> aSeat in m_InvitedSeats)
            {
                MonoSingleton<GameManager>.Instance.GameInfo.AddPlayer(aSeat.Value, aSeat.Key);
            }
            return;
        }
        int aId = 0;
        for (int i = 0; i < m_NbHumanPlayers; i++, aId++)
        {
            MonoSingleton<GameManager>.Instance.GameInfo.AddPlayer(ECreatePlayerType.None, "Player " + (aId + 1), aId, aId, aId);
        }
        foreach (int aLevel in m_AILevels)
        {
            MonoSingleton<GameManager>.Instance.GameInfo.AddPlayer((ECreatePlayerType)aLevel, "AI " + (aId + 1), aId, aId, aId);
            aId++;
        }
    }

    public void SaveGamePrefs()
    {
        GamePrefsData aPrefs = MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs;
        if (m_IsOnlineGame)
        {
            aPrefs.m_NbOnlineHumanPlayers = m_NbHumanPlayers;
        }
        else
        {
            aPrefs.m_NbLocalHumanPlayers = m_NbHumanPlayers;
        }
        aPrefs.m_AILevel = new List<int>(m_AILevels);
        MonoSingleton<IglooSaveGameManager>.Instance.SaveGamePrefs();
    }
}
