/*
 * Becomes satisfied when the game flow reports a confirmed tile placement. Initialize subscribes,
 * Cease unsubscribes, and Verify returns the flag, which this class never resets.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class WaitForTilePlacementDependency : TutorialDependency
    {
        protected override void Initialize()
        {
            //Clique sur le bouton confirmer du drag du tile
            GameManager.Instance.Game.GameFlow.OnConfirmTilePlacement += OnTilePlaced;           
        }
        
        public override bool Verify()
        {
            return mIsSatisfied;
        }
        
        public override void Cease()
        {
           
            GameManager.Instance.Game.GameFlow.OnConfirmTilePlacement -= OnTilePlaced;
        }

        private void OnTilePlaced()
        {
            mIsSatisfied = true;
        }
    }
}
