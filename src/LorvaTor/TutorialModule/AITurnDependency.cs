/*
 * Becomes satisfied when the current tutorial step reports that the AI turn is complete.
 * Initialize subscribes to that step's event and Cease unsubscribes; Verify only reads the flag,
 * which this class never resets.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class AITurnDependency : TutorialDependency
    {
        
        protected override void Initialize()
        {
            LHTutorialManager.Instance.CurrentTutorial.CurrentStep.AiTurnComplete += EndAITurn;
        }
        
        public override bool Verify()
        {
            return mIsSatisfied;
        }
        
        public override void Cease()
        {
            LHTutorialManager.Instance.CurrentTutorial.CurrentStep.AiTurnComplete -= EndAITurn;
        }

        private void EndAITurn()
        {
            mIsSatisfied = true;
        }
    }
}
