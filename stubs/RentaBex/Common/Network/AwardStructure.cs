// Stand-in for the RentaBex common plugin's AwardStructure: an achievement award as the online
// service lists it, identified by its tag.
namespace RentaBex.Common.Plugin.Network
{
    public class AwardStructure
    {
        public string tag;
    }
}
