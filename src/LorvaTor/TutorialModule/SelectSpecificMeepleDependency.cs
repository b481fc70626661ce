/*
 * Satisfied while the HUD's selected meeple type equals the one the current tutorial step asks
 * for. Each selection re-evaluates the match, and a match also disables the step's meeple
 * selection tray.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class SelectSpecificMeepleDependency : TutorialDependency
    {
        protected override void Initialize()
        {
            //Sélection d'un type de Meeple
            GameManager.Instance.Game.HUD.OnMeepleSelected += OnMeepleSelected;
            // Checks once right away, so a type selected before the step starts also counts.
            OnMeepleSelected();
        }
        
        public override bool Verify()
        {
            return mIsSatisfied;
        }
        
        public override void Cease()
        {
            GameManager.Instance.Game.HUD.OnMeepleSelected -= OnMeepleSelected;
        }

        private void OnMeepleSelected()
        {
            if(LHTutorialManager.Instance.CurrentTutorial.CurrentStep.MeepleType == GameManager.Instance.Game.HUD.SelectedType)
            {
                mIsSatisfied = true;
                LHTutorialManager.Instance.CurrentTutorial.CurrentStep.DisableMeepleSelectionTray(true);
            } else {
                mIsSatisfied = false;
            }             

        }
    }
}
