// Stand-in for the Unity engine's AnimationCurve: empty (answers 0) or an ease-in-out between two keys.
using System;

namespace UnityEngine
{
    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] private bool m_HasKeys;
        [SerializeField] private float m_TimeStart;
        [SerializeField] private float m_ValueStart;
        [SerializeField] private float m_TimeEnd;
        [SerializeField] private float m_ValueEnd;

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve { m_HasKeys = true, m_TimeStart = timeStart, m_ValueStart = valueStart, m_TimeEnd = timeEnd, m_ValueEnd = valueEnd };
        }

        public float Evaluate(float time)
        {
            if (!m_HasKeys)
            {
                return 0f;
            }
            float t = m_TimeEnd == m_TimeStart ? 1f : Mathf.Clamp01((time - m_TimeStart) / (m_TimeEnd - m_TimeStart));
            return m_ValueStart + (m_ValueEnd - m_ValueStart) * t * t * (3f - 2f * t);
        }
    }
}
