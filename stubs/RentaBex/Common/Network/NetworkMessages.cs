// Stand-in for the RentaBex common plugin's NetworkMessages: the presence values of the online
// service. The game compares them by number with its own EPlayerPresence.
namespace RentaBex.Common.Plugin.Network
{
    public static class NetworkMessages
    {
        public enum EPlayerPresence
        {
            Offline = 0
        }
    }
}
