// Stand-in for the Unity engine's JsonUtility: writes a JSON text's values into an object's
// serialized fields (public or [SerializeField]), as the engine's serializer chooses them.
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static void FromJsonOverwrite(string aJson, object aObjectToOverwrite)
        {
            JsonConvert.PopulateObject(aJson, aObjectToOverwrite, new JsonSerializerSettings() { ContractResolver = new NodeEditorFramework.IO.FieldsContractResolver(), ObjectCreationHandling = ObjectCreationHandling.Replace });
        }
    }
}
