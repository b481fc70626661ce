// Stand-in for the Unity engine's Button: a control whose onClick listeners a caller may invoke
// (the host has no pointer to press it).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }
    }
}
