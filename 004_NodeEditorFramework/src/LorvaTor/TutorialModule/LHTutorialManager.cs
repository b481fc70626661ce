using UnityEngine;

namespace LorvaTor.TutorialModule
{
    /// <summary>
    /// Runs the scripted tutorial of an expansion in its tutorial scene; Instance is null elsewhere.
    /// </summary>
    public class LHTutorialManager : MonoBehaviour
    {
        public static LHTutorialManager Instance
        {
            get;
            private set;
        }

        public TutorialPopup m_Popup;

        public Tutorial CurrentTutorial
        {
            get;
            private set;
        }

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public bool CanOpenPauseMenu()
        {
            throw new System.NotImplementedException();
        }
    }
}
