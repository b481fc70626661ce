/*
 * Becomes satisfied once the tutorial popup's tooltip is clicked. Initialize subscribes, Cease
 * unsubscribes, and Verify returns the flag, which this class never resets.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class ClickTextPopupDependency : TutorialDependency
    {
        protected override void Initialize()
        {
            LHTutorialManager.Instance.m_Popup.OnTooltipClicked+=OnButtonTriggered;
        }
        
        public override bool Verify()
        {
            return mIsSatisfied;
        }
        
        public override void Cease()
        {
            LHTutorialManager.Instance.m_Popup.OnTooltipClicked-=OnButtonTriggered;
        }

        void OnButtonTriggered()
        {
            mIsSatisfied = true;
        }

    }
}
