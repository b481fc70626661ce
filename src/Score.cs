/*
 * Keeps a player's points for each score type plus a running total, and AddRegionReward adds a
 * reward to both at once.
 */
using System;

public class Score
{
    private int[] m_Score;
    private int m_TotalScore;

    public Score()
    {
        // A slot per EScoreType below Count.
        m_Score = new int[(int)EScoreType.Count];
        for (int i = 0; i < m_Score.Length; ++i)
        {
            m_Score[i] = 0;
        }
    }

    public int TotalScore
    {
        get
        {
            return m_TotalScore;
        }
    }

    /// <summary>
    /// EScoreType.Count has no slot of its own and returns the total instead. For example, 4 road
    /// points and 9 castle points give 13.
    /// </summary>
    public int GetScoreType(EScoreType aScoreType)
    {
        if (aScoreType == EScoreType.Count)
        {
            return TotalScore;
        }
        return m_Score[(int)aScoreType];
    }

    public void AddRegionReward(RegionReward aRegionReward)
    {
        m_Score[(int)aRegionReward.m_ScoreType] += aRegionReward.PointsWon;
        m_TotalScore += aRegionReward.PointsWon;
    }
}
