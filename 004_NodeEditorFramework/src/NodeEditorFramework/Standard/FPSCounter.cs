using UnityEngine;

namespace NodeEditorFramework.Standard
{
    /// <summary>
    /// Frames per second shown by the runtime node editor, measured over half a second.
    /// </summary>
    public static class FPSCounter
    {
        private const float MEASURE_PERIOD = 0.5f;

        private static int m_FrameCount;
        private static float m_PeriodEnd;

        public static float currentFPS { get; private set; }

        public static void Create()
        {
            m_FrameCount = 0;
            m_PeriodEnd = Time.time + MEASURE_PERIOD;
        }

        public static void Update()
        {
            m_FrameCount++;
            if (Time.time >= m_PeriodEnd)
            {
                currentFPS = m_FrameCount / MEASURE_PERIOD;
                m_FrameCount = 0;
                m_PeriodEnd += MEASURE_PERIOD;
            }
        }
    }
}
