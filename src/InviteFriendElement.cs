/*
 * Shows one friend row on the invite screen: the friend's name, avatar and online dot, plus an
 * Animator bool named Available. A row is available when the friend is not yet among the game's
 * players. Selecting the row invites the friend through the parent screen and marks the row
 * unavailable, and the screen's KickPlayer makes it available again.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InviteFriendElement : MonoBehaviour {
    public TextMeshProUGUI m_NameText;
    public Animator m_Animator;
    public Image m_Avatar;
    public Image m_OnlineDot;

    private bool m_Available;
    private InviteFriendScreen m_ParentScreen;

    private AsmodeePlayer m_Player;
    public AsmodeePlayer Player
    {
        get
        {
            return m_Player;
        }
    }

    /// <summary>
    /// Re-applies the flag when the row is shown again, for example after the search filter hid it;
    /// rows that SetPlayer has not set up yet have no parent and are skipped.
    /// </summary>
    private void OnEnable()
    {
        if (m_ParentScreen == null)
        {
            return;
        }

        UpdateAnim();
    }

    public void SetPlayer(InviteFriendScreen aParentScreen, com.zenmerix.Player aPlayer)
    {
        m_ParentScreen = aParentScreen;
        m_NameText.text = aPlayer.name;
        m_Player = MonoSingleton<GameManager>.Instance.GameInfo.GetFriend(aPlayer.w_w_w_id);
        m_Avatar.gameObject.AddComponent<PlayerAvatarLoader>().Init(m_Player.WWWPlayerID, m_Avatar);
        // The row is available only if GetPlayerWithWWWId finds no seated player with this id.
        m_Available = (MonoSingleton<GameManager>.Instance.GameInfo.GetPlayerWithWWWId(aPlayer.w_w_w_id) == null);
        // The two presence enums are compared as ints; only Offline gives the offline colour.
        m_OnlineDot.color = (int)m_Player.Presence == (int)RentaBex.Common.Plugin.Network.NetworkMessages.EPlayerPresence.Offline ? MonoSingleton<GameManager>.Instance.m_DotOfflineColor : MonoSingleton<GameManager>.Instance.m_DotOnlineColor;

        UpdateAnim();
    }

    public void OnSelectClick()
    {
        m_ParentScreen.InvitePlayer(m_Player);
        m_Available = false;
        UpdateAnim();
    }

    public void OnPlayerKicked()
    {
        m_Available = true;
        UpdateAnim();
    }

    private void UpdateAnim()
    {
        m_Animator.SetBool("Available", m_Available);
    }
}
