// Stand-in for the Unity engine's LayerMask: layer names; the engine's built-in layers keep their
// numbers, other names get the next free number from 8 on (standing in for the project settings).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
        };

        public static int NameToLayer(string layerName)
        {
            int tLayer;
            if (!s_Layers.TryGetValue(layerName, out tLayer))
            {
                tLayer = 8 + s_Layers.Count - 5;
                s_Layers[layerName] = tLayer;
            }
            return tLayer;
        }
    }
}
