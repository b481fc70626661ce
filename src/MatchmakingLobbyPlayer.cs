using TMPro;
using UnityEngine;

/// <summary>
/// A seat of the matchmaking lobby: the player it holds, whether that player has joined and
/// whether a friend seated there is online.
/// </summary>
public class MatchmakingLobbyPlayer : MonoBehaviour
{
    public TextMeshProUGUI m_NameText;
    public GameObject m_JoinedIndicator;
    public GameObject m_PresenceIndicator;

    CarcPlayer m_Player;

    public CarcPlayer GetPlayer()
    {
        return m_Player;
    }

    public void SetPlayer(CarcPlayer aPlayer)
    {
        m_Player = aPlayer;
        m_NameText.text = aPlayer != null ? aPlayer.Name : string.Empty;
        m_JoinedIndicator.SetActive(false);
    }

    /// <summary>True when aPlayer is the player this seat holds.</summary>
    bool Holds(com.zenmerix.Player aPlayer)
    {
        return m_Player != null && aPlayer != null && m_Player.DOWPlayer != null && m_Player.DOWPlayer.id == aPlayer.id;
    }

    public void PlayerJoinedLobby(com.zenmerix.Player aPlayer)
    {
        if (Holds(aPlayer))
        {
            m_JoinedIndicator.SetActive(true);
        }
    }

    public void UpdatePresence(com.zenmerix.Player aPlayer)
    {
        if (Holds(aPlayer))
        {
            AsmodeePlayer tFriend = MonoSingleton<GameManager>.Instance.GameInfo.GetFriend(aPlayer.w_w_w_id);
            m_PresenceIndicator.SetActive(tFriend == null || tFriend.Presence != EPlayerPresence.Offline);
        }
    }
}
