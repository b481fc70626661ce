using System;

namespace allalor.carcassonne.input
{
    /// <summary>
    /// Turns touches on the board into calls of the listeners attached for the selection order of
    /// the touched ClickDetector.
    /// </summary>
    public class InputManager : MonoSingleton<InputManager>
    {
        public void AttachListener(EInputSelectionOrder aOrder, ESelectionTriggerType aTrigger, Action<TouchInfo> aListener)
        {
            throw new System.NotImplementedException();
        }

        public void DetachListener(EInputSelectionOrder aOrder, ESelectionTriggerType aTrigger, Action<TouchInfo> aListener)
        {
            throw new System.NotImplementedException();
        }

        public void UnblockMultitouch()
        {
            throw new System.NotImplementedException();
        }
    }
}
