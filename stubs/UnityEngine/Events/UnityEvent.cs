// Stand-in for the Unity engine's UnityEvent: listeners added at run time, called by Invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent
    {
        private readonly List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_Calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            m_Calls.Remove(call);
        }

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction tCall in m_Calls.ToArray())
            {
                // Calls listeners whose target object was destroyed too, unlike Unity, which skips
                // them.
                tCall();
            }
        }
    }
}
