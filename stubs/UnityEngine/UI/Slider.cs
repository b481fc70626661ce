// Stand-in for the Unity engine's Slider: a control holding a value; a change of the value calls
// the onValueChanged listeners (a value set by code too, as in the engine).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();
        private float m_Value;

        public virtual float value
        {
            get { return m_Value; }
            set
            {
                if (m_Value == value)
                {
                    return;
                }
                m_Value = value;
                m_OnValueChanged.Invoke(value);
            }
        }

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        [System.Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }
    }
}
