// Stand-in for the Unity engine's MaterialPropertyBlock: per-renderer shader values, kept by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class MaterialPropertyBlock
    {
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public void SetTexture(string name, Texture value)
        {
            m_Values[name] = value;
        }

        public void SetColor(string name, Color value)
        {
            m_Values[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            m_Values[name] = value;
        }

        internal void CopyFrom(MaterialPropertyBlock aOther)
        {
            m_Values.Clear();
            foreach (KeyValuePair<string, object> tPair in aOther.m_Values)
            {
                m_Values[tPair.Key] = tPair.Value;
            }
        }
    }
}
