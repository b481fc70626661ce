using System.Collections.Generic;

namespace allalor.carcassonne.input
{
    /// <summary>
    /// One touch as the listeners see it: the detectors under it, whether it is over the GUI and
    /// how far it moved on screen.
    /// </summary>
    public class TouchInfo
    {
        public List<ClickDetector> ClickDetectorObjects = new List<ClickDetector>();
        public bool m_IsOverGUI;
        public float m_ScreenDistanceTraveled;
    }
}
