// Stand-in for the RentaBex common plugin's RestAPI: only its leaderboard period type is used
// (as a debug setting's type); the code names none of its values.
namespace RentaBex.Common.Plugin.Network
{
    public static class RestAPI
    {
        public enum ELeaderboardPeriod
        {
        }
    }
}
