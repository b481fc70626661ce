/*
 * Holds two score records per player: the live scores, and a copy that stops receiving rewards
 * once the game flow reports game over. Rewards arrive through AddRewardToPlayer, which updates
 * the live record and raises OnPlayerScoreModified for rewards outside the end-game phase. While
 * the game is not over, it also updates the second record and the local player's profile counters.
 * The query methods read the live record for totals, per-type points, the highest score and the
 * winners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.Common.Plugin.Utils;

public class ScoreSystem : IDisposable
{
    #region Delegates
    public Action<CarcPlayer, Score> OnPlayerScoreModified;
    #endregion

    #region Variables
    private Dictionary<CarcPlayer, Score> m_PlayerScores;
    private Dictionary<CarcPlayer, Score> m_PlayerScoresBeforeEndOfGame;
    #endregion

    /// <summary>
    /// Each player gets two fresh zeroed Score objects; a player listed twice makes Dictionary.Add
    /// throw.
    /// </summary>
    public ScoreSystem(List<CarcPlayer> _GamePlayers)
    {
        m_PlayerScores = new Dictionary<CarcPlayer, Score>();
        m_PlayerScoresBeforeEndOfGame = new Dictionary<CarcPlayer, Score>();
        for (int i = 0; i < _GamePlayers.Count; ++i)
        {
            m_PlayerScores.Add(_GamePlayers[i], new Score());
            m_PlayerScoresBeforeEndOfGame.Add(_GamePlayers[i], new Score());
        }
    }

    public void RaiseOnPlayerScoreModified(CarcPlayer aPlayer, Score aScore)
    {
        if (OnPlayerScoreModified != null)
        {
            OnPlayerScoreModified(aPlayer, aScore);
        }
    }

    public void Dispose()
    {
        if (m_PlayerScores != null)
        {
            m_PlayerScores.Clear();
        }
        if (m_PlayerScoresBeforeEndOfGame != null)
        {
            m_PlayerScoresBeforeEndOfGame.Clear();
        }
    }

    public Dictionary<CarcPlayer, Score> GetAllPlayerScore()
    {
        return m_PlayerScores;
    }

    public int GetPlayerTotalScore(CarcPlayer aPlayer)
    {
        return m_PlayerScores[aPlayer].TotalScore;
    }

    /// <summary>
    /// Returns the total of the first player for whom IsMeReally is true, or 0 when there is none.
    /// </summary>
    public int GetMyTotalScore()
    {
        foreach(KeyValuePair<CarcPlayer, Score> valuePair in m_PlayerScores)
        {
            if(valuePair.Key.IsMeReally())
            {
                return valuePair.Value.TotalScore;
            }
        }

        return 0;
    }

    public int GetPlayerTotalScoreBeforeEndOfGame(CarcPlayer aPlayer)
    {
        return m_PlayerScoresBeforeEndOfGame[aPlayer].TotalScore;
    }

    /// <summary>
    /// Every player tied at the highest total is returned, so a draw yields several winners.
    /// </summary>
    public List<CarcPlayer> GetWinners()
    {
        int highestScore = GetHighestScore();

        return m_PlayerScores.Where((ps) => ps.Value.TotalScore == highestScore).ToList().Select( ps => ps.Key).ToList();
    }

    public bool IWon()
    {
        var winners = GetWinners();

        for(int i = 0; i < winners.Count;  ++i)
        {
            if(winners[i].IsMeReally())
            {
                return true;
            }
        }

        return false;
    }

    public int GetHighestScore()
    {
        List<Score> highestScores = m_PlayerScores.Values.OrderByDescending(e => e.TotalScore).ToList();
        return highestScores[0].TotalScore;
    }

    /// <summary>
    /// Pairs each LocalPlayerID with its total and sorts by total, highest first. OrderByDescending
    /// is stable, so tied players keep dictionary order.
    /// </summary>
    public List<RentaBex.Common.Plugin.Utils.Tuple<int, int>> GetOnlineAllPlayerScore()
    {
        List<RentaBex.Common.Plugin.Utils.Tuple<int, int>> playerScoreList = new List<RentaBex.Common.Plugin.Utils.Tuple<int, int>>();

        foreach (KeyValuePair<CarcPlayer, Score> valuePair in m_PlayerScores)
        {
            playerScoreList.Add(new RentaBex.Common.Plugin.Utils.Tuple<int, int>(valuePair.Key.LocalPlayerID, valuePair.Value.TotalScore));
        }

        return playerScoreList.OrderByDescending(t => t.Item2).ToList();
    }

    public int GetPlayerScoreType(CarcPlayer aPlayer, EScoreType aScoreType)
    {
        return m_PlayerScores[aPlayer].GetScoreType(aScoreType);
    }
    
    public void AddRewardToPlayer(CarcPlayer aPlayerToReceiveRaward, RegionReward aRewardToGive , bool aIsEndGame = false)
    {
        if (aPlayerToReceiveRaward == null)
        {
            return;
        }

        m_PlayerScores[aPlayerToReceiveRaward].AddRegionReward(aRewardToGive);

        // End-game rewards change the live score without raising the event.
        if (!aIsEndGame)
        {
            RaiseOnPlayerScoreModified(aPlayerToReceiveRaward, m_PlayerScores[aPlayerToReceiveRaward]);
        }

        // Checked after the live score is updated. Once the game is over, rewards no longer reach
        // the pre-end record or the profile stats.
        if(!GameManager.Instance.Game.GameFlow.IsGameOver())
        {
            m_PlayerScoresBeforeEndOfGame[aPlayerToReceiveRaward].AddRegionReward(aRewardToGive);
            AddProfileData(aPlayerToReceiveRaward, aRewardToGive);
        }
    }

    private void AddProfileData(CarcPlayer aPlayerToReceiveRaward , RegionReward aRewardToGive)
    {
        // Only the local player's road, castle and monastery rewards raise profile totals; other
        // score types are ignored.
        if(aPlayerToReceiveRaward.IsMeReally())
        {
            switch(aRewardToGive.m_ScoreType)
            {
                case EScoreType.Roads:
                    IglooSaveGameManager.Instance.AddProfileTotalRoads();
                    break;
                case EScoreType.Castles:
                    IglooSaveGameManager.Instance.AddProfileTotalCastles();
                    break;
                case EScoreType.Monasteries:
                    IglooSaveGameManager.Instance.AddProfileAbbeys();
                    break;
            }
        }
    }
}
