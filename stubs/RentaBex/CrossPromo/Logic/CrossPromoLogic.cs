// Stand-in for the RentaBex cross-promotion plugin's logic: its catalogue connection always
// answers Connected; nothing is fetched.
namespace RentaBex.CrossPromo.Plugin.Logic
{
    public class CrossPromoLogic
    {
        public enum RestAPIConnectionStatus
        {
            Connected
        }

        public RestAPIConnectionStatus ConnectionStatus
        {
            get { return RestAPIConnectionStatus.Connected; }
        }
    }
}
