// Stand-in for the Unity engine's Animator: plays nothing; keeps its bool parameters and set triggers.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        private readonly HashSet<string> m_Triggers = new HashSet<string>();

        public bool isInitialized
        {
            // Always true in this stub, whereas Unity answers false until the Animator is
            // initialized.
            get { return true; }
        }

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool tValue;
            return m_Bools.TryGetValue(name, out tValue) && tValue;
        }

        public void SetTrigger(string name)
        {
            m_Triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            m_Triggers.Remove(name);
        }
    }
}
