/*
 * Becomes satisfied when the game flow reports that a meeple was taken back. Cease unsubscribes,
 * and nothing here resets the flag.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class WaitForMeepleTakeBackDependency : TutorialDependency
    {
        protected override void Initialize()
        {
            //When we take back a meeple
            GameManager.Instance.Game.GameFlow.OnMeepleTakeBack += OnMeepleTakeBack;
        }
        
        public override bool Verify()
        {
            return mIsSatisfied;
        }
        
        public override void Cease()
        {
            GameManager.Instance.Game.GameFlow.OnMeepleTakeBack -= OnMeepleTakeBack;
        }

        private void OnMeepleTakeBack()
        {
            mIsSatisfied=true;
        }
    }
}
