/*
 * Becomes satisfied SecondToWait seconds after Initialize, through a coroutine run on the tutorial
 * manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace LorvaTor.TutorialModule
{

    [System.Serializable]
    public class WaitForSecondDependency : TutorialDependency
    {
        public float SecondToWait;

        protected override void Initialize()
        {
            // Clears the flag first, so a reused instance waits again.
            mIsSatisfied = false;
            LHTutorialManager.Instance.StartCoroutine(WaitForSecond());
        }
        
        public override bool Verify()
        {
            return mIsSatisfied;
        }
        
        public override void Cease()
        {
        }
        
        public IEnumerator WaitForSecond()
        {
            // Uses scaled game time, so a time scale of zero holds the step.
            yield return new WaitForSeconds(SecondToWait);
            mIsSatisfied = true;
        }
    }
}
