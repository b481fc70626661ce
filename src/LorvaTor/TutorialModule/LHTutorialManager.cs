using UnityEngine;

namespace LorvaTor.TutorialModule
{
    /// <summary>
    /// Runs the scripted tutorial of an expansion in its tutorial scene; Instance is null elsewhere.
    /// It seats the player and an AI with the tutorial's deck; the game then starts, the steps run
    /// one after the other, and after the last one the game goes back to the menu.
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

        bool m_Started;

        private void Awake()
        {
            Instance = this;
            EGameVersion tVersion = MonoSingleton<GameManager>.Instance.CurrentTutorialGameVersion;
            CurrentTutorial = MonoSingleton<ApplicationManager>.Instance.Configuration.ExpansionTutorialConfig.GetTutorialForGameVersion(tVersion);
            CurrentTutorial.Load();
            TutorialManager.SetUpGame((1 << (int)EGameVersion.Base) | (1 << (int)tVersion), CurrentTutorial.Deck);
            // The board's start tile lies at (tiles in the game, tiles in the game).
            CurrentTutorial.Start(CurrentTutorial.Deck.Count + 1);
        }

        private void Update()
        {
            GameInstance tGame = MonoSingleton<GameManager>.Instance.Game;
            if (tGame == null || !tGame.GameStarted || !CurrentTutorial.TutorialIsOngoing)
            {
                return;
            }
            if (!m_Started)
            {
                m_Started = true;
                tGame.GameFlow.OnConfirmEndTurn += OnConfirmEndTurn;
            }
            CurrentTutorial.Update();
            if (!CurrentTutorial.TutorialIsOngoing)
            {
                tGame.GameFlow.OnConfirmEndTurn -= OnConfirmEndTurn;
                m_Popup.Show(null);
                MonoSingleton<GameManager>.Instance.QuitGame(EScreen.MainMenuScreen);
            }
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// The end of the AI's turn is reported to the current step.
        /// </summary>
        void OnConfirmEndTurn()
        {
            if (MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer.Agent.PlayerType == EPlayerType.AI)
            {
                CurrentTutorial.CurrentStep.CompleteAiTurn();
            }
        }

        /// <summary>
        /// The pause menu waits while the popup asks for a click in a scripted step.
        /// </summary>
        public bool CanOpenPauseMenu()
        {
            return !CurrentTutorial.TutorialIsOngoing || CurrentTutorial.CurrentStep.IsFreePlay || !m_Popup.gameObject.activeSelf;
        }
    }
}
