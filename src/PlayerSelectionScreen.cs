using UnityEngine;
using UnityEngine.UI;

// ==============================================================
public class PlayerSelectionScreen : GameCreationBaseScreen
{
    // ----------------------------------------------------------
    [SerializeField] private PlayerSelection m_PlayerSelection = null;
    [SerializeField] private Button          m_NextButton      = null;
	
    // ----------------------------------------------------------
    protected override void Awake()
    {
        base.Awake();

        m_PreviousScreen = EScreen.MainMenuScreen;
        m_NextScreen     = EScreen.ExpansionSelectionScreen;

        // Subscribed in Awake so no count change fired during Start's Initialize is missed;
        // OnDestroy removes the handler, guarded because the serialized reference may already be
        // null.
        m_PlayerSelection.OnPlayerCountChange += OnPlayerCountChange;
    }

    // ------------------------------------------------------
    protected override void Start()
    {
        base.Start();

        // Runs after base.Start, so m_InitInfo is read only once the base screen has had its
        // Start.
        m_PlayerSelection.Initialize(m_InitInfo.IsOnlineGame, m_InitInfo.IsPrivateGame, true);
    }

    // ------------------------------------
    protected override void LoadGamePrefs()
    {
        base.LoadGamePrefs();

        // The setup starts with the saved game options in the game info, where the options screen
        // shows them from.
        GamePrefsData tPrefs = MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs;
        GameManager.Instance.GameInfo.SetOption((tPrefs.m_DeadTileActivated ? 1 << (int)EGameOption.DeadTile : 0) | (tPrefs.m_FieldsActivated ? 1 << (int)EGameOption.Fields : 0) | (tPrefs.m_RemainingTileListActivated ? 1 << (int)EGameOption.TileRemainingList : 0));
    }

    // ----------------------------------------------------------
    protected override void OnDestroy()
    {
        if (m_PlayerSelection != null)
        {
            m_PlayerSelection.OnPlayerCountChange -= OnPlayerCountChange;
        }

        base.OnDestroy();
    }

    // ------------------------------------
    protected override void OnNavigatePreviousScreen()
    {
        base.OnNavigatePreviousScreen();

        // nettoyer les joueurs du gameinfo car on va refaire la liste des joueurs
        GameManager.Instance.GameInfo.RemoveAllPlayer();
    }

    // ------------------------------------
    protected override void OnNavigateNextScreen()
    {
        // The player list is cleared before AddPlayersToGameInfo, so moving forward twice rebuilds
        // the list instead of adding the same players again; the next screen then sees it.
        // nettoyer les joueurs du gameinfo car on va refaire la liste des joueurs
        GameManager.Instance.GameInfo.RemoveAllPlayer();

        m_PlayerSelection.AddPlayersToGameInfo();

        base.OnNavigateNextScreen();
    }

    // ------------------------------------
    private void OnPlayerCountChange(int aPlayerCount)
    {
        // Next is enabled only with two or more players; a count of 0 or 1 keeps it disabled.
        m_NextButton.interactable = (aPlayerCount >= 2);
    }

    // ------------------------------------
    protected override void SaveGamePrefs()
    {
        base.SaveGamePrefs();

        m_PlayerSelection.SaveGamePrefs();
    }
}
