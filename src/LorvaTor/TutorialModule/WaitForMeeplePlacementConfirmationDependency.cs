/*
 * Becomes satisfied on the game flow's meeple placement confirmation event. Initialize subscribes,
 * Cease unsubscribes, and the flag is never reset here.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class WaitForMeeplePlacementConfirmationDependency : TutorialDependency
    {
        protected override void Initialize()
        {
            GameManager.Instance.Game.GameFlow.OnConfirmMeeplePlacement+=OnMeeplePlaced;
        }
        
        public override bool Verify()
        {
            return mIsSatisfied;
        }
        
        public override void Cease()
        {
            GameManager.Instance.Game.GameFlow.OnConfirmMeeplePlacement-=OnMeeplePlaced;
        }

        private void OnMeeplePlaced()
        {
            mIsSatisfied = true;
        }
    }
}
