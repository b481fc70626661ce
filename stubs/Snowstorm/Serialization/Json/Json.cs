// Stand-in for the Snowstorm serialization library's Json: hands JSON on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace Snowstorm.Serialization.Json
{
    public static class Json
    {
        public static T FromJson<T>(string aJson)
        {
            return JsonConvert.DeserializeObject<T>(aJson);
        }
    }
}
