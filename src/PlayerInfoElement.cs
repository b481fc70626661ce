/*
 * Shows one lobby player's name in a list row and, on a click, opens the shared detail panel for
 * that player. SetPlayer must run before OnClick, because the click needs the panel, the player,
 * the anchor and the offset that SetPlayer stores.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// A row of the lobby's player lists; a click shows the shared detail panel beside it.
/// </summary>
public class PlayerInfoElement : MonoBehaviour
{
    public TextMeshProUGUI m_NameText;

    PlayerDetailInfoElement m_Detail;
    Vector3 m_Offset;
    bool m_CanInvite;
    RectTransform m_DetailPosition;

    public AsmodeePlayer Player { get; private set; }

    public void SetPlayer(PlayerDetailInfoElement aDetail, AsmodeePlayer aPlayer, Vector3 aOffset, bool aCanInvite, RectTransform aDetailPosition)
    {
        m_Detail = aDetail;
        Player = aPlayer;
        m_Offset = aOffset;
        m_CanInvite = aCanInvite;
        m_DetailPosition = aDetailPosition;
        m_NameText.text = aPlayer.Name;
    }

    public void UpdateDisplay(bool aVisible)
    {
        gameObject.SetActive(aVisible);
    }

    public void OnClick()
    {
        // The panel is anchored on m_DetailPosition when one is set, and on the row otherwise. For
        // example, a row at (100, 50, 0) with offset (20, 0, 0) opens the panel at (120, 50, 0).
        m_Detail.Show(Player, (m_DetailPosition != null ? m_DetailPosition.position : transform.position) + m_Offset);
    }
}
