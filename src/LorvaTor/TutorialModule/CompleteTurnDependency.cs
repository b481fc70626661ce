using System.Collections;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class CompleteTurnDependency : TutorialDependency
    {

        /// <summary>
        /// If populated with a value superior to zero, it will wait for x amount of seconds before
        /// displaying the next step.
        /// </summary>
        public float SecondsToWait = 2f;

        /// <summary>
        /// Completion waits for the end-of-turn confirmation, not for tile or meeple placement
        /// alone.
        /// </summary>
        protected override void Initialize()
        {
            GameManager.Instance.Game.GameFlow.OnConfirmEndTurn += OnCompleteTurn;
        }

        public override bool Verify()
        {
            return mIsSatisfied;
        }

        public override void Cease()
        {
            GameManager.Instance.Game.GameFlow.OnConfirmEndTurn -= OnCompleteTurn;
        }

        /// <summary>
        /// A zero or negative delay satisfies at once; otherwise the flag is set later by a
        /// coroutine on the tutorial manager.
        /// </summary>
        void OnCompleteTurn()
        {
            if (SecondsToWait <= 0f)
            {
                mIsSatisfied = true;
                return;
            }

            // The coroutine runs on the manager, so it keeps going after Cease and can still set
            // the flag once this dependency is unsubscribed.
            LHTutorialManager.Instance.StartCoroutine(DelayedCompleteTurn());

        }

		IEnumerator DelayedCompleteTurn()
		{
            yield return new WaitForSeconds(SecondsToWait);
            mIsSatisfied = true;
        }
    }
}
