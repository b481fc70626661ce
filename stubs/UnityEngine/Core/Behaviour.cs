// Stand-in for the Unity engine's Behaviour: a component that can be enabled or disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_OnEnableCalled;

        public bool enabled
        {
            get { return m_Enabled; }
            set { Host.SetEnabled(this, value); }
        }

        public bool isActiveAndEnabled
        {
            get { return m_OnEnableCalled; }
        }
    }
}
