/*
 * Flips its flag on each meeple placement event and enables the step's confirm button only while
 * the flag is set.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class WaitForMeeplePlacementDependency : TutorialDependency
    {
        protected override void Initialize()
        {
            GameManager.Instance.Game.GameFlow.OnMeeplePlacement+=OnMeeplePlaced;            
        }
        
        public override bool Verify()
        {
            return mIsSatisfied;
        }
        
        public override void Cease()
        {
            GameManager.Instance.Game.GameFlow.OnMeeplePlacement-=OnMeeplePlaced;
        }

        private void OnMeeplePlaced()
        {
            // Works by parity: after one or three placements the dependency is satisfied with the
            // button enabled, and after two it is not.
            if(mIsSatisfied){
                mIsSatisfied = false;
                LHTutorialManager.Instance.CurrentTutorial.CurrentStep.EnableConfirmButton(false);
            }else{
                mIsSatisfied = true;
                LHTutorialManager.Instance.CurrentTutorial.CurrentStep.EnableConfirmButton(true);
            }
            
        }
    }
}
