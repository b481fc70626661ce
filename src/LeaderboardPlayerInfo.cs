/*
 * Fills one leaderboard row from a PlayerRank in Init.
 */
using UnityEngine;
using TMPro;
using RentaBex.Common.Plugin.Network;
using UnityEngine.UI;
using RentaBex.Common.Plugin.Network.OnlineRankData;

public class LeaderboardPlayerInfo : MonoBehaviour
{
    public bool m_IsFriend;
    public GameObject m_Darker;
    public UnityEngine.UI.Image m_Avatar;
    public TextMeshProUGUI m_RankPosText;
    public TextMeshProUGUI m_PlayerNameText;
    public TextMeshProUGUI m_RankingText;
    public TextMeshProUGUI m_MatchesPlayedText;

    private int m_RankPosition;

    public PlayerAvatar m_PlayerAvatar;


    public void 	Init(PlayerRank aData)
    {
        m_PlayerNameText.text = aData.m_Name;
        // A rank of -1 marks a player without a ranking: rank, games and score show dashes, and no
        // avatar is loaded.
        if (aData.m_Rank == -1)
        {
            m_RankPosText.text = "---";
            m_MatchesPlayedText.text = "---";
            m_RankingText.text = "---";
        }
        else
        {
            m_RankPosText.text = aData.m_Rank.ToString();
            m_MatchesPlayedText.text = aData.m_NbGames.ToString();
            m_RankingText.text = aData.m_Score.ToString();
        }
        // The darker background is turned on when m_RankPosition is even; m_Darker is optional and
        // may be null.
        if (m_RankPosition % 2 == 0 && m_Darker != null)
        {
            m_Darker.SetActive(true);
        }

        if (aData.m_Rank != -1)
        {
            m_PlayerAvatar.InitAvatar(aData.m_wwwID, false);
        }
    }
}
