// Replacement for BestHTTP's JSON decoder: text to Dictionary<string, object> (objects),
// List<object> (arrays), double (numbers), string, bool and null. Parsing is handed on to
// Newtonsoft.Json.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BestHTTP.JSON
{
    public static class Json
    {
        /// <summary>The decoded value; aSuccess tells whether aJson was valid JSON (null when not).</summary>
        public static object Decode(string aJson, ref bool aSuccess)
        {
            try
            {
                object tValue = ToValue(JToken.Parse(aJson));
                aSuccess = true;
                return tValue;
            }
            catch (JsonReaderException)
            {
                aSuccess = false;
                return null;
            }
        }

        private static object ToValue(JToken aToken)
        {
            switch (aToken.Type)
            {
                case JTokenType.Object:
                    Dictionary<string, object> tObject = new Dictionary<string, object>();
                    foreach (JProperty tProperty in ((JObject)aToken).Properties())
                    {
                        tObject[tProperty.Name] = ToValue(tProperty.Value);
                    }
                    return tObject;
                case JTokenType.Array:
                    List<object> tArray = new List<object>();
                    foreach (JToken tItem in (JArray)aToken)
                    {
                        tArray.Add(ToValue(tItem));
                    }
                    return tArray;
                case JTokenType.Integer:
                case JTokenType.Float:
                    return (double)aToken;
                case JTokenType.Boolean:
                    return (bool)aToken;
                case JTokenType.Null:
                    return null;
                default:
                    return (string)aToken;
            }
        }
    }
}
