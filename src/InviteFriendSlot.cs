/*
 * Shows one seat on the invite screen, tied to a seat index in the game info. The seat content
 * changes only through GameInfo: ChangePlayer removes the seat's player and keeps what AddPlayer
 * returns. The kick button asks the parent screen to free the friend row before removing the
 * player. UpdateVisual fires an Animator trigger named after the player's created type, or Empty.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InviteFriendSlot : MonoBehaviour
{
    public TextMeshProUGUI m_SelectPlayerText;
    public TextMeshProUGUI m_NameText;
    public Image m_Avatar;
    public Image m_OnlineDot;

    private int m_PlayerSlotIndex;
    private AsmodeePlayer m_Player;
    public AsmodeePlayer Player
    {
        get
        {
            return m_Player;
        }
    }

    private InviteFriendScreen m_ParentScreen;

    public void SetInitialPlayer(InviteFriendScreen aParentScreen, AsmodeePlayer aPlayer, int aPlayerSlotIndex)
    {
        m_ParentScreen = aParentScreen;
        m_Player = aPlayer;
        m_PlayerSlotIndex = aPlayerSlotIndex;
        UpdateVisual();
    }

    public void ChangePlayer(AsmodeePlayer aPlayer)
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + "InviteFriendSlot::ChangePlayer");
        }

        // The seat is cleared first, and the slot then keeps the player object that AddPlayer
        // returns rather than aPlayer itself.
        MonoSingleton<GameManager>.Instance.GameInfo.RemovePlayer(m_PlayerSlotIndex);
        m_Player = MonoSingleton<GameManager>.Instance.GameInfo.AddPlayer(aPlayer, m_PlayerSlotIndex);
        UpdateVisual();
    }

    public void OnKickPlayerClick()
    {
        // The parent goes first because KickPlayer looks up the player at this index before
        // RemovePlayer clears it.
        m_ParentScreen.KickPlayer(m_PlayerSlotIndex);
        MonoSingleton<GameManager>.Instance.GameInfo.RemovePlayer(m_PlayerSlotIndex);
        m_Player = null;
        UpdateVisual();
    }

    private void UpdateVisual()
    {
        string playerType = "Empty";
        if (m_Player != null)
        {
            m_SelectPlayerText.text = m_Player.CreatedPlayerType.ToString();
            m_NameText.text = m_Player.Name;
            playerType = m_Player.CreatedPlayerType.ToString();
            // Each update that has a player adds a new PlayerAvatarLoader to the avatar object.
            m_Avatar.gameObject.AddComponent<PlayerAvatarLoader>().Init(m_Player.WWWPlayerID, m_Avatar);
            m_OnlineDot.color = (int)m_Player.Presence == (int)RentaBex.Common.Plugin.Network.NetworkMessages.EPlayerPresence.Offline ? MonoSingleton<GameManager>.Instance.m_DotOfflineColor : MonoSingleton<GameManager>.Instance.m_DotOnlineColor;
        }
        else
        {
            m_SelectPlayerText.text = "Select a Player";
        }

        // The Animator needs a trigger for each created player type name and one for Empty; the
        // prefab gets its Animator in the screen's Awake.
        gameObject.GetComponent<Animator>().SetTrigger(playerType);
    }
}
