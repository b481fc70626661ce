using System;
using System.Collections.Generic;

namespace allalor.carcassonne.input
{
    /// <summary>
    /// Turns touches on the board into calls of the listeners attached for the selection order of
    /// the touched ClickDetector.
    /// </summary>
    public class InputManager : MonoSingleton<InputManager>
    {
        Dictionary<EInputSelectionOrder, List<Action<TouchInfo>>> m_Listeners = new Dictionary<EInputSelectionOrder, List<Action<TouchInfo>>>();

        public void AttachListener(EInputSelectionOrder aOrder, ESelectionTriggerType aTrigger, Action<TouchInfo> aListener)
        {
            List<Action<TouchInfo>> tListeners;
            if (!m_Listeners.TryGetValue(aOrder, out tListeners))
            {
                tListeners = new List<Action<TouchInfo>>();
                m_Listeners.Add(aOrder, tListeners);
            }
            tListeners.Add(aListener);
        }

        public void DetachListener(EInputSelectionOrder aOrder, ESelectionTriggerType aTrigger, Action<TouchInfo> aListener)
        {
            List<Action<TouchInfo>> tListeners;
            if (m_Listeners.TryGetValue(aOrder, out tListeners))
            {
                tListeners.Remove(aListener);
            }
        }

        public void UnblockMultitouch()
        {
            UnityEngine.Input.multiTouchEnabled = true;
        }

        /// <summary>
        /// A touch released over the detectors it lists: the listeners of each of their selection
        /// orders are called once, in the order they were attached.
        /// </summary>
        public void OnTouchUp(TouchInfo aTouch)
        {
            List<EInputSelectionOrder> tOrders = new List<EInputSelectionOrder>();
            foreach (ClickDetector tDetector in aTouch.ClickDetectorObjects)
            {
                if (!tOrders.Contains(tDetector.SelectionOrder))
                {
                    tOrders.Add(tDetector.SelectionOrder);
                }
            }
            foreach (EInputSelectionOrder tOrder in tOrders)
            {
                List<Action<TouchInfo>> tListeners;
                if (m_Listeners.TryGetValue(tOrder, out tListeners))
                {
                    foreach (Action<TouchInfo> tListener in tListeners.ToArray())
                    {
                        tListener(aTouch);
                    }
                }
            }
        }
    }
}
