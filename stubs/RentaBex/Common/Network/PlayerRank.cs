// Stand-in for the RentaBex common plugin's PlayerRank: one row of an online leaderboard
// (a rank of -1 marks a player without a ranking).
namespace RentaBex.Common.Plugin.Network.OnlineRankData
{
    public class PlayerRank
    {
        public string m_Name;
        public int m_Rank;
        public int m_NbGames;
        public int m_Score;
        public int m_wwwID;
    }
}
