using UnityEngine;

namespace allalor.igloo
{
    /// <summary>
    /// Measures the time between two updates, for the online clocks.
    /// </summary>
    public class CarcaTimer
    {
        float m_LastTime;

        public float DeltaTime { get; private set; }

        public void Start()
        {
            m_LastTime = Time.time;
            DeltaTime = 0f;
        }

        public void Update()
        {
            DeltaTime = Time.time - m_LastTime;
            m_LastTime = Time.time;
        }
    }
}
