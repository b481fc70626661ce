// Stand-in for the RentaBex common plugin's ApiResponseError: the error answer of the online
// service's REST API. The game only passes it through events; no member is read.
namespace RentaBex.Common.Plugin.Domain
{
    public class ApiResponseError
    {
    }
}
