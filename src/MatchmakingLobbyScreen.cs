/*
 * Runs the online lobby screen shown before a game starts. It shows a row of seats for the current
 * game's players and, on other tabs, scrollable lists of friends, ignored players and main-lobby
 * players that a name search can filter. Start subscribes to global events and fills the seats
 * from the game info's slot table. It then either loads a game whose start event already exists or
 * waits for a load-game event. Event handlers rebuild the lists and refresh the seats, and when
 * the lobby is full the player with id 1 assigns colours and sends the start. Loading goes through
 * a countdown popup, while the back, delete and lost-connection paths leave the lobby for another
 * screen.
 */
using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Allalor.Domain.Message;
using com.zenmerix;
using allalor.screenmanager;
using AsmodeeNet.User;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MatchmakingLobbyScreen : BaseScreen
{
    #region members

    /// <summary>
    /// SetTab matches each tab animator's array index against this enum's integer value, so
    /// m_TabAnimator must be ordered Friend, Ignore, MainLobby, GameLobby for the right tab to show
    /// as selected.
    /// </summary>
    private enum EMatchmakingLobbyTab
    {
        Friend,
        Ignore,
        MainLobby,
        GameLobby
    }

    /// <summary>
    /// Row components currently instantiated for each list tab. UpdatePlayerList destroys and
    /// rebuilds them, and GetPlayerList maps a tab to one of these three lists.
    /// </summary>
    private List<PlayerInfoElement> m_IgnorePlayers = new List<PlayerInfoElement>();
    private List<PlayerInfoElement> m_FriendPlayers = new List<PlayerInfoElement>();
    private List<PlayerInfoElement> m_LobbyPlayers = new List<PlayerInfoElement>();

    /// <summary>
    /// Starts at GameLobby, so Start's SetTab(GameLobby) only updates the animators and returns
    /// early without toggling any list.
    /// </summary>
    private EMatchmakingLobbyTab m_CurrentTab = EMatchmakingLobbyTab.GameLobby;

    public GameObject m_PlayerListParent = null;
    public Transform m_PlayerObjParent = null;
    public GameObject m_PlayerObj = null;
    public ScrollRect m_PlayerListScrollRect = null;
    public PlayerDetailInfoElement m_PlayerDetailInfoScript = null;

    public Animator[] m_TabAnimator = null;
    public GameObject m_LobbyParent = null;


    public MatchmakingLobbyPlayer[] m_LobbyPlayerObj = null;
    public TextMeshProUGUI m_PlayerConnectedText = null;

    public TextMeshProUGUI m_FriendSearch = null;
    public TMP_InputField m_FriendSearchInput = null;
    /// <summary>
    /// Offset handed to every row's SetPlayer together with the shared detail panel.
    /// </summary>
    public Vector3 m_Offset = Vector3.zero;

    public GameObject m_MatchmakingTab = null;
    public AutoLocalizationTMP m_ScreenTitle = null;

    /// <summary>
    /// True while a search filter is applied. After UpdatePlayerList rebuilds rows it reapplies the
    /// filter, so new rows respect the search.
    /// </summary>
    private bool m_SearchOn = false;
    /// <summary>
    /// Read once in Start: it switches the title, hides the matchmaking tab and opens on the main
    /// lobby tab.
    /// </summary>
    private bool m_IsChatScreen = false;

    /// <summary>
    /// Last count written to the label. Update rewrites the text only when the online count differs
    /// from this value.
    /// </summary>
    private int m_PlayerConnected = 0;
    public Button m_BackButton = null;
    public Button m_DeleteButton = null;
    [SerializeField]
    private RectTransform m_DummyPosPlayerDetail = null;    // if size is different than the playerListView, you have to use one for reference for the player detail display
    [SerializeField]
    private GameObject m_NoResultSearch = null;

    // private game management
    private Dictionary<int, float> mPrivateGameUsersTimeout = null;
    /// <summary>
    /// Id of the private game, captured in Start. DeleteGame declines that invite and removes it
    /// from the displayed list.
    /// </summary>
    private long m_GameId = 0;
    /// <summary>
    /// Stops OnDeleteClick from opening a second confirmation. It is cleared only when the player
    /// answers No.
    /// </summary>
    private bool m_IsShowingLobbyLeaveConfirmPopup = false;

    #endregion

    /// <summary>
    /// Must run before Start, because Start reads the flag only once to pick the title and the
    /// first tab.
    /// </summary>
    public void SetIsChat()
    {
        m_IsChatScreen = true;
    }

    /// <summary>
    /// Reorders the seat objects in the hierarchy. Active seats holding a valid player come first,
    /// sorted by LocalPlayerID. Next come active seats whose player is null, has no DOWPlayer or
    /// has id -1, and inactive seats come last. Example: active seats with ids 3 and 1, one active
    /// empty seat and one inactive seat get sibling indices 0 (id 1), 1 (id 3), 2 (empty) and 3
    /// (inactive).
    /// </summary>
    private void SortLobbyPlayerList()
    {
        List<MatchmakingLobbyPlayer> withPlayerList = new List<MatchmakingLobbyPlayer>();
        List<MatchmakingLobbyPlayer> withNOPlayerList = new List<MatchmakingLobbyPlayer>();
        List<MatchmakingLobbyPlayer> noLobbyList = new List<MatchmakingLobbyPlayer>();
        //Sort the list
        for (int aI = 0; aI < m_LobbyPlayerObj.Length; ++aI)
        {
            if (!m_LobbyPlayerObj[aI].gameObject.activeSelf)
            {
                noLobbyList.Add(m_LobbyPlayerObj[aI]);
                continue;
            }
            CarcPlayer lPlayer = m_LobbyPlayerObj[aI].GetPlayer();
            if (lPlayer == null || lPlayer.DOWPlayer == null || lPlayer.DOWPlayer.id == -1)
            {
                withNOPlayerList.Add(m_LobbyPlayerObj[aI]);
                continue;
            }

            withPlayerList.Add(m_LobbyPlayerObj[aI]);
        }
        // use player ID
        withPlayerList.Sort((MatchmakingLobbyPlayer p1, MatchmakingLobbyPlayer p2) => { return p1.GetPlayer().LocalPlayerID.CompareTo(p2.GetPlayer().LocalPlayerID); });

        // Only the first group is sorted. The other two groups keep their array order when the
        // lists are concatenated.
        List<MatchmakingLobbyPlayer> lList = new List<MatchmakingLobbyPlayer>();

        lList.AddRange(withPlayerList);
        lList.AddRange(withNOPlayerList);
        lList.AddRange(noLobbyList);

        for (int aI = 0; aI < lList.Count; ++aI)
        {
            // The sibling index sets the display order under the lobby parent.
            lList[aI].GetComponent<RectTransform>().SetSiblingIndex(aI);
        }
    }

    #region mono
    protected override void Awake()
    {
        base.Awake();
        // The parts its prefab holds: the player row's component, a seat per player and the main
        // lobby's chat.
        m_PlayerObj.AddComponent<PlayerInfoElement>();
        m_LobbyPlayerObj = new MatchmakingLobbyPlayer[GameManager.MAX_PLAYERS];
        for (int i = 0; i < m_LobbyPlayerObj.Length; i++)
        {
            // Each seat is a new object carrying only the seat component. It is parented under the
            // lobby parent so it is shown and hidden with that panel.
            m_LobbyPlayerObj[i] = new GameObject("Seat", typeof(MatchmakingLobbyPlayer)).GetComponent<MatchmakingLobbyPlayer>();
            m_LobbyPlayerObj[i].transform.SetParent(m_LobbyParent.transform);
        }
        // Parenting the chat object to this screen ties its lifetime to the screen's object.
        new GameObject("Chat", typeof(ChatController)).transform.SetParent(transform);
    }

    void Start()
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " MatchmakingLobbyScreen::Start");
        }

        // Every listener added here is removed in UnregisterEvents. OnLoadGameNow and
        // OnReceiveUserGameList are added further down, and only in some branches.
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnMatchMakingLobbyFull, OnMatchMakingLobbyFull);
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnFriendChanged, UpdateFriendIgnoreList);
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnIgnoreChanged, UpdateFriendIgnoreList);
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnUpdateMainLobbyPlayerList, UpdateMainLobbyPlayerList);
        MonoSingleton<GenericEventManager>.Instance.AddListener<com.zenmerix.Player>(EGlobalEvent.OnPlayerJoinedLobby, OnPlayerJoinedLobby);
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnDisconnectedFromServerEvent, OnDisconnectedFromServerEvent);

        // The owner-timeout dictionary only exists after this point, so UpdatePlayerLobby depends
        // on Start having run.
        mPrivateGameUsersTimeout = new Dictionary<int, float>();
        // The local game info is reset and marked online before the seats below are filled from
        // it.
        MonoSingleton<GameManager>.Instance.ResetLocalGameInfo();
        MonoSingleton<GameManager>.Instance.GameInfo.IsOnline = true;

        // SetTab(GameLobby) returns early in the normal case, so this call is what makes the seat
        // panel visible.
        ShowLobby();

        // First refresh disable all
        List<AsmodeePlayer> lPlayers = new List<AsmodeePlayer>();
        // Slot values are copied in the dictionary's enumeration order. Seat i receives the i-th
        // player and seats beyond the count are hidden. Example: 2 players with 5 seats leaves
        // seats 2 to 4 inactive.
        foreach (KeyValuePair<int, AsmodeePlayer> lPlayerTemp in MonoSingleton<GameManager>.Instance.GameInfo.PlayersBySlotIndex)
        {
            lPlayers.Add(lPlayerTemp.Value);
        }
        for (int lI = 0; lI < m_LobbyPlayerObj.Length; ++lI)
        {
            if (lI < lPlayers.Count)
            {
                m_LobbyPlayerObj[lI].gameObject.SetActive(true);
                // The explicit cast requires each slot's value to be a CarcPlayer; any other type
                // throws InvalidCastException.
                m_LobbyPlayerObj[lI].SetPlayer((CarcPlayer)lPlayers[lI]);
            }
            else
            {
                m_LobbyPlayerObj[lI].gameObject.SetActive(false);
            }
        }
        SortLobbyPlayerList();

        if (m_IsChatScreen)
        {
            m_ScreenTitle.SetNewKey("CARC_UI_CHAT_INGAME_POPUP_TITLE", ELocalizationSections.ESections.UI_HUD);
            
            m_MatchmakingTab.SetActive(false);
            SetTab(EMatchmakingLobbyTab.MainLobby);
        }
        else
        {
            m_ScreenTitle.SetNewKey("CARC_UI_MATCHMAKING_LOBBY_TITLE", ELocalizationSections.ESections.UI_HUD);
            SetTab(EMatchmakingLobbyTab.GameLobby);
        }

        // Lists are built after the tab is set, so AddPlayer activates only the rows that belong
        // to the current tab.
        UpdateMainLobbyPlayerList();
        UpdateFriendIgnoreList();

        // For a private game, the stored configuration supplies expansions, options and events.
        // The delete button is shown only to the connected player whose id is 1.
        if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null && 
            MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.configuration.@private)
        {
            m_GameId = MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.game_id;

            CarcGameConfigurationData lGameConfig = MonoSingleton<GameManager>.Instance.GameInfo.ExtractGameData(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.configuration) as CarcGameConfigurationData;
            MonoSingleton<GameManager>.Instance.GameInfo.SetExpansion(lGameConfig.GameVersions);
            MonoSingleton<GameManager>.Instance.GameInfo.SetOption(lGameConfig.GameOptions);
            MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState.Events = lGameConfig.Events;

            if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer.id == 1)
            {
                m_DeleteButton.gameObject.SetActive(true);
            }
            else
            {
                m_DeleteButton.gameObject.SetActive(false);
            }
        }

        // A non-private game whose start event already exists is loaded immediately. Otherwise the
        // screen waits for OnLoadGameNow, and a private game also listens for the user game list.
        if (!MonoSingleton<GameManager>.Instance.GameInfo.IsPrivate &&
            MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null &&
            MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState.GetStartGameEvent() != null)
        {
            if (ApplicationManager.useDebugLog)
            {
                Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " DEBUG BUG_PRIVATE_LOBBY MatchmakingLobbyScreen::Start : Game has already been started, load game now!");
            }
            LoadOnlineGame();
        }
        else
        {
            if (ApplicationManager.useDebugLog)
            {
                Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " DEBUG BUG_PRIVATE_LOBBY MatchmakingLobbyScreen::Start AddListener");
            }
            MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnLoadGameNow, LoadOnlineGame);

            if (MonoSingleton<GameManager>.Instance.GameInfo.IsPrivate)
            {
                MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnReceiveUserGameList, OnReceiveUserGameList);

                // Called with the current game id. OnReceiveUserGameList, registered just above,
                // refreshes seat presence when that event arrives.
                MonoSingleton<AsmodeeManager>.Instance.DowManager.ServerConnection.WhatsNewPussycat(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.game_id);
            }
        }

        StartCoroutine(Wait_CleanScreen());
    }

    /// <summary>
    /// Makes sure a background screen exists, attaching one if it is missing. It then calls
    /// RemoveAllScreen with a list naming the background, launch screen, this screen, the fade
    /// screen and the countdown popup.
    /// </summary>
    protected override void CleanScreen()
    {
        base.CleanScreen();
        if (!MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.BackGround))
        {
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.BackGround, EScreen.Invalid, null, true);
        }
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(new List<EScreen>()
        {
            EScreen.BackGround,
            EScreen.LaunchScreen,
            EScreen.MatchmakingLobbyScreen,
            EScreen.FadeScreen,
            EScreen.CountdownPopup});
    }

    /// <summary>
    /// Clears the waiting-for-private-start flag and removes any countdown popup before the base
    /// teardown. The null checks skip singletons that no longer exist.
    /// </summary>
    protected override void OnDestroy()
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log("JORDAN_PRIVATE_START MatchmakingLobbyScreen::OnDestroy");
        }

        if (MonoSingleton<AsmodeeManager>.Instance != null)
        {
            MonoSingleton<AsmodeeManager>.Instance.DowManager.IsWaitingForStartPrivateGame = false;
        }
        if (MonoSingleton<ScreenManager>.Instance != null && MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.CountdownPopup))
        {
            MonoSingleton<ScreenManager>.Instance.RemoveScreen(EScreen.CountdownPopup);
        }

        base.OnDestroy();
    }

    /// <summary>
    /// Removes every listener Start can add, including the two conditional ones. Removal therefore
    /// covers whichever branch Start took.
    /// </summary>
    protected override void UnregisterEvents()
    {
        base.UnregisterEvents();
        if (MonoSingleton<GenericEventManager>.Instance != null)
        {
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnMatchMakingLobbyFull, OnMatchMakingLobbyFull);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnFriendChanged, UpdateFriendIgnoreList);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnIgnoreChanged, UpdateFriendIgnoreList);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnLoadGameNow, LoadOnlineGame);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnUpdateMainLobbyPlayerList, UpdateMainLobbyPlayerList);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener<com.zenmerix.Player>(EGlobalEvent.OnPlayerJoinedLobby, OnPlayerJoinedLobby);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnDisconnectedFromServerEvent, OnDisconnectedFromServerEvent);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnReceiveUserGameList, OnReceiveUserGameList);
        }
    }
    #endregion

    #region button
    public void OnBackClick()
    {
        DoBack();
    }

    /// <summary>
    /// Forfeits, then declines and removes the invite for m_GameId, all inside OnSecureClick. It
    /// then goes back to the previous screen if possible, otherwise to the main menu.
    /// </summary>
    private void DeleteGame()
    {
        OnSecureClick(() =>
        {
            MonoSingleton<AsmodeeManager>.Instance.DowManager.Forfeit();
            MonoSingleton<AsmodeeManager>.Instance.DowManager.DeclineGameInvite(m_GameId);
            MonoSingleton<AsmodeeManager>.Instance.DowManager.RemoveInviteGameFromListDisplayedPopup(m_GameId);

            if (CanComeBackToLastScreen())
            {
                // Records the back navigation, with its destination, before switching screens.
                MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.MatchmakingLobbyScreen, GetLastScreen(), AmplitudeNavAction.back, AmplitudeOtherAction.not_applicable);
                ShowLastScreenAndCloseCurrent();
            }
            else
            {
                MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.MatchmakingLobbyScreen, EScreen.MainMenuScreen, AmplitudeNavAction.back, AmplitudeOtherAction.not_applicable);
                ShowScreenAndCloseCurrent(EScreen.MainMenuScreen);
            }
        });
    }

    /// <summary>
    /// Leaves the lobby or game and resets the game info before navigating. It uses the same
    /// previous-screen-or-main-menu rule as DeleteGame.
    /// </summary>
    private void DoBack()
    {
        OnSecureClick(() =>
        {
            MonoSingleton<AsmodeeManager>.Instance.DowManager.QuitLobbyOrGame();
            MonoSingleton<GameManager>.Instance.GameInfo.Reset();
            if (CanComeBackToLastScreen())
            {
                MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.MatchmakingLobbyScreen, GetLastScreen(), AmplitudeNavAction.back, AmplitudeOtherAction.not_applicable);
                ShowLastScreenAndCloseCurrent();
            }
            else
            {
                MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.MatchmakingLobbyScreen, EScreen.MainMenuScreen, AmplitudeNavAction.back, AmplitudeOtherAction.not_applicable);
                ShowScreenAndCloseCurrent(EScreen.MainMenuScreen);
            }
        });
    }

    public void OnDeleteClick()
    {
        // Acts only outside chat mode, for a private game, and while no confirmation is already
        // open. On Yes it deletes only if the back button is still interactable. LoadOnlineGame
        // and the full-lobby path turn that button off, so a game already starting is not deleted.
        if (!m_IsChatScreen && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.configuration.@private && !m_IsShowingLobbyLeaveConfirmPopup)
        {
            m_IsShowingLobbyLeaveConfirmPopup = true;
            GenericPopup.Show("CARC_UI_MATCHMAKING_LOBBY_CONFIRM_LEAVE_POPUP", ELocalizationSection.UI_HUD, string.Empty, ELocalizationSection.UI_HUD, GenericPopup.EPopupButtons.YesNo, (result) =>
            {
                if (result == GenericPopup.EPopupResult.Yes)
                {
                    if (m_BackButton.interactable)
                    {
                        DeleteGame();
                    }
                }
                else
                {
                    m_IsShowingLobbyLeaveConfirmPopup = false;
                }
            });
        }
    }


    // Tab
    public void OnIgnoreListClick()
    {
        // Each tab handler records a navigation event, shows the list panel and then switches tab.
        // SetTab also cancels any search when the tab really changes.
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, EScreen.MatchmakingLobbyScreen, AmplitudeNavAction.ignores_filter_list, AmplitudeOtherAction.not_applicable);
        ShowPlayerList();
        SetTab(EMatchmakingLobbyTab.Ignore);
    }

    public void OnFavoriteListClick()
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, EScreen.MatchmakingLobbyScreen, AmplitudeNavAction.favorites_filter_list, AmplitudeOtherAction.not_applicable);
        ShowPlayerList();
        SetTab(EMatchmakingLobbyTab.Friend);
    }

    public void OnAllPlayerListClick()
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, EScreen.MatchmakingLobbyScreen, AmplitudeNavAction.players_filter_list, AmplitudeOtherAction.not_applicable);
        ShowPlayerList();
        SetTab(EMatchmakingLobbyTab.MainLobby);
    }

    public void OnLobbyClick()
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, EScreen.MatchmakingLobbyScreen, AmplitudeNavAction.lobby_tab, AmplitudeOtherAction.not_applicable);
        // Shows the seat panel directly, because SetTab returns early when GameLobby is already
        // current.
        ShowLobby();
        SetTab(EMatchmakingLobbyTab.GameLobby);
    }


    /// <summary>
    /// Applies the current search text to the current tab's rows and marks the search as active.
    /// </summary>
    public void OnSearchPlayerClick()
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, EScreen.MatchmakingLobbyScreen, AmplitudeNavAction.chat_search_player, AmplitudeOtherAction.not_applicable);
        m_NoResultSearch.SetActive(false);
        InternalSearch(false);
        m_SearchOn = true;
    }

    public void OnCancelSearchPlayerClick()
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, EScreen.MatchmakingLobbyScreen, AmplitudeNavAction.chat_cancel_search_player, AmplitudeOtherAction.not_applicable);
        CancelSearchPlayerClick();
    }

    /// <summary>
    /// Clears both text fields and reruns the filter with empty text, which matches every name and
    /// shows all rows. The no-result message is hidden.
    /// </summary>
    private void CancelSearchPlayerClick()
    {
        m_FriendSearchInput.text = string.Empty;
        m_FriendSearch.text = string.Empty;
        InternalSearch(true);
        m_SearchOn = false;
        m_NoResultSearch.SetActive(false);
    }

    /// <summary>
    /// Filters the current tab's rows with a case-insensitive substring test against the trimmed
    /// search text. The game lobby tab has no row list, so nothing happens there.
    /// </summary>
    private void InternalSearch(bool aCancelSearch)
    {
        List<PlayerInfoElement> lList = GetPlayerList(m_CurrentTab);
        if (lList == null)
        {
            return;
        }

        // A search text of zero or one character is treated as a cancel, so the no-result message
        // is never shown for it. Rows are still filtered by that text. Example: "a" hides names
        // without an "a" but never shows the message.
        if (m_FriendSearch.text.Length <= 1 && !aCancelSearch)
        {
            aCancelSearch = true;
        }

        bool hasOne = false;
        bool localTest = false;
        PlayerInfoElement lObj = null;
        for (int lI = 0; lI < lList.Count; ++lI)
        {
            lObj = lList[lI];
            // Both sides are lowercased, so "Ann" matches a player named "joanna".
            localTest = lObj.Player.Name.ToLower().Contains(m_FriendSearch.text.ToLower().Trim());
            lObj.UpdateDisplay(localTest);
            lObj.gameObject.SetActive(localTest);
            if (localTest)
            {
                hasOne = true;
            }
        }

        // The no-result message appears only for a real search (two or more characters) that
        // matched no row.
        if (!aCancelSearch && !hasOne)
        {
            m_NoResultSearch.SetActive(true);
        }
        else
        {
            m_NoResultSearch.SetActive(false);
        }
    }
    #endregion

    #region Game Management
    /// <summary>
    /// The seat panel and the player list panel are toggled together, so only one of them is
    /// visible at a time.
    /// </summary>
    private void ShowLobby()
    {
        m_PlayerListParent.SetActive(false);
        m_LobbyParent.SetActive(true);
    }

    private void ShowPlayerList()
    {
        m_PlayerListParent.SetActive(true);
        m_LobbyParent.SetActive(false);
    }

    /// <summary>
    /// Runs at most once per subscription, because it unsubscribes itself first. A private game
    /// sends a response message built from the base state to the local players. A public game with
    /// a connected player locks the back and delete buttons and marks every filled seat as joined.
    /// If the connected player's id is 1, it also builds the start events.
    /// </summary>
    private void OnMatchMakingLobbyFull()
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log("JORDAN_PRIVATE_START MatchmakingLobbyScreen::OnMatchMakingLobbyFull");
        }

        MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnMatchMakingLobbyFull, OnMatchMakingLobbyFull);
        if (MonoSingleton<AsmodeeManager>.Instance.GameInfo.IsPrivate)
        {
            Message lMessage = new Message(MonoSingleton<GameManager>.Instance.GameInfo.GameState.GetBaseState(), RentaBex.WelviNor.Allalor.Domain.Message.MessageType.Response);
            MonoSingleton<GameManager>.Instance.GameInfo.GameState.SendMessage(MonoSingleton<GameManager>.Instance.GameInfo.GetLocalPlayerIdList(), lMessage);
        }
        else if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer != null)
        {
            m_BackButton.interactable = false;
            m_DeleteButton.interactable = false;

            List<AsmodeePlayer> lPlayers = new List<AsmodeePlayer>();
            foreach (KeyValuePair<int, AsmodeePlayer> lPlayerTemp in MonoSingleton<GameManager>.Instance.GameInfo.PlayersBySlotIndex)
            {
                lPlayers.Add(lPlayerTemp.Value);
            }
            for (int lI = 0; lI < m_LobbyPlayerObj.Length; ++lI)
            {
                if (lI < lPlayers.Count)
                {
                    // Seat i receives the DOWPlayer of the i-th slot, the same order Start used.
                    m_LobbyPlayerObj[lI].PlayerJoinedLobby(lPlayers[lI].DOWPlayer);
                }
            }

            if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer.id == 1)
            {
                // The event version is made before any pick-colour or first-player event is added.
                MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState.MakeEventVersion();

                // shuffle and give color
                int lMyColor = MonoSingleton<IglooSaveGameManager>.Instance.DataProfile.m_FavoriteColor;
                int lColorTemp = -1;
                List<int> lColorPoolTemp = new List<int>() { 0, 1, 2, 3, 4, 5 };
                lColorPoolTemp.Remove(lMyColor);
                lColorPoolTemp.ShuffleWithSeed(-1);
                for (int lI = 0; lI < MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.players.Count; ++lI)
                {
                    com.zenmerix.Player player = MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.players[lI];
                    if (player.id == 1)
                    {
                        lColorTemp = lMyColor;
                    }
                    else
                    {
                        lColorTemp = lColorPoolTemp[UnityEngine.Random.Range(0, lColorPoolTemp.Count)];
                        lColorPoolTemp.Remove(lColorTemp);
                    }
                    // The pick is recorded as a game-state event and also applied locally by
                    // indexing m_PlayerColor with the colour number.
                    MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState.AddPickColorEvent(player.id, lColorTemp);
                    CarcPlayer lPlayer = MonoSingleton<GameManager>.Instance.GameInfo.GetPlayerByLocalId(player.id) as CarcPlayer;
                    lPlayer.PlayerColor = MonoSingleton<GameManager>.Instance.m_PlayerColor[lColorTemp];
                }

                // send player ID
                (MonoSingleton<AsmodeeManager>.Instance.GameInfo.GameState as CarcGameState).AddFirstPlayerEvent(1);

                // The start is sent only after the colour and first-player events have been added.
                MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState.SendStartGame(true);
            }
        }
    }

    /// <summary>
    /// Marks every filled seat as joined, clears the waiting flag and locks the buttons. It then
    /// stops listening for OnLoadGameNow, so a second event cannot attach another countdown.
    /// Finally it attaches the countdown popup with OnCountdownCompleted as its closure callback.
    /// </summary>
    private void LoadOnlineGame()
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log("JORDAN_PRIVATE_START MatchmakingLobbyScreen::LoadOnlineGame");
        }

        List<AsmodeePlayer> lPlayers = new List<AsmodeePlayer>();
        foreach (KeyValuePair<int, AsmodeePlayer> lPlayerTemp in MonoSingleton<GameManager>.Instance.GameInfo.PlayersBySlotIndex)
        {
            lPlayers.Add(lPlayerTemp.Value);
        }
        for (int lI = 0; lI < m_LobbyPlayerObj.Length; ++lI)
        {
            if (lI < lPlayers.Count)
            {
                m_LobbyPlayerObj[lI].PlayerJoinedLobby(lPlayers[lI].DOWPlayer);
            }
        }

        MonoSingleton<AsmodeeManager>.Instance.DowManager.IsWaitingForStartPrivateGame = false;
        m_BackButton.interactable = false;
        m_DeleteButton.interactable = false;
        MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnLoadGameNow, LoadOnlineGame);
        CountdownPopup.SCountdownPopupConfig lConf;
        lConf.mClosureCallback = OnCountdownCompleted;
        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.CountdownPopup, EScreen.Invalid, lConf, true);
    }

    private void OnCountdownCompleted()
    {
        // This screen is removed before the game load begins.
        MonoSingleton<ScreenManager>.Instance.RemoveScreen(this);
        MonoSingleton<GameManager>.Instance.LoadGame();
    }

    /// <summary>
    /// Polls the online player count every frame but touches the label only when the count changes.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        if (m_PlayerConnected != MonoSingleton<AsmodeeManager>.Instance.AmountOnlinePlayers)
        {
            m_PlayerConnected = MonoSingleton<AsmodeeManager>.Instance.AmountOnlinePlayers;
            m_PlayerConnectedText.text = MonoSingleton<AsmodeeManager>.Instance.AmountOnlinePlayers.ToString();
        }
    }
    #endregion

    #region matchmaking update
    /// <summary>
    /// The friend and ignore events both map here, so a change to either list rebuilds both.
    /// </summary>
    private void UpdateFriendIgnoreList()
    {
        UpdatePlayerList(MonoSingleton<GameManager>.Instance.GameInfo.Friends, ref m_FriendPlayers, EMatchmakingLobbyTab.Friend);
        UpdatePlayerList(MonoSingleton<GameManager>.Instance.GameInfo.Ignores, ref m_IgnorePlayers, EMatchmakingLobbyTab.Ignore);
    }

    private void UpdateMainLobbyPlayerList()
    {
        UpdatePlayerList(MonoSingleton<GameManager>.Instance.GameInfo.MainLobbyPlayers, ref m_LobbyPlayers, EMatchmakingLobbyTab.MainLobby);
    }

    /// <summary>
    /// Destroys every existing row and clears the list. It then adds one row per player; AddPlayer
    /// skips the local player, so the row count can be one less than the player count.
    /// </summary>
    private void UpdatePlayerList(List<AsmodeePlayer> aPlayerList, ref List<PlayerInfoElement> aObjList, EMatchmakingLobbyTab aTab)
    {
        for (int i = 0; i < aObjList.Count; ++i)
        {
            if (aObjList[i].gameObject != null)
            {
                Destroy(aObjList[i].gameObject);
            }
            else
            {
                Debug.LogWarning("MatchmakingLobbyScreen::UpdatePlayerList -> try to destroy object null");
            }
        }
        aObjList.Clear();

        for (int i = 0; i < aPlayerList.Count; ++i)
        {
            AddPlayer(aPlayerList[i], ref aObjList, aTab);
        }

        // While a search is on, the current text is reapplied to the current tab's rows with the
        // no-result message kept hidden.
        if (m_SearchOn)
        {
            InternalSearch(true);
        }
    }

    /// <summary>
    /// For a connected non-owner in a private game whose back button is still enabled, it checks
    /// whether the owner (players[0]) appears in the list. If present, any pending timer is
    /// dropped. If absent, the first call stores Time.time, and a later call at least 3 seconds
    /// after that treats the owner as gone. Example: absent at 10.0, a call at 12.5 does nothing
    /// and a call at 13.1 triggers. Outside a private game all timers are cleared.
    /// </summary>
    private void UpdatePlayerLobby(List<AsmodeePlayer> aPlayerList)
    {
        if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer != null)
        {
            if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.configuration.@private)
            {
                if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer.w_w_w_id != MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.players[0].w_w_w_id
                    && m_BackButton.interactable)
                {
                    Debug.Log("ONLINE MatchmakingLobbyScreen::UpdatePlayerLobby on private game, check owner is already connect");
                    // check the owner is connected
                    int lOwnerId = MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.players[0].w_w_w_id;
                    for (int lI = 0; lI < aPlayerList.Count; ++lI)
                    {
                        if (aPlayerList[lI].DOWPlayer.w_w_w_id == lOwnerId)
                        {
                            if (mPrivateGameUsersTimeout.ContainsKey(lOwnerId))
                            {
                                mPrivateGameUsersTimeout.Remove(lOwnerId);
                            }
                            return;
                        }
                    }

                    if (mPrivateGameUsersTimeout.ContainsKey(lOwnerId))
                    {
                        if (Time.time - mPrivateGameUsersTimeout[lOwnerId] >= 3.0f)   // 3 seconds timeout
                        {
                            OwnerPrivateGameLeftLobby(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.players[0]);
                        }
                    }
                    else
                    {
                        mPrivateGameUsersTimeout.Add(lOwnerId, Time.time);
                    }
                }
            }
            else
            {
                mPrivateGameUsersTimeout.Clear();
            }
        }
        else
        {
            Debug.LogError("MatchmakingLobbyScreen::UpdatePlayerLobby ConnectedPlayer == null");
        }
    }

    private void AddPlayer(AsmodeePlayer aPlayer, ref List<PlayerInfoElement> aList, EMatchmakingLobbyTab aTab)
    {
        // The local player never gets a row.
        if (aPlayer.IsMe())
        {
            return;
        }

        // Each row is a copy of the row template under m_PlayerObjParent, reset to unit scale and
        // zero local position.
        GameObject lObj = Instantiate(m_PlayerObj);
        lObj.transform.SetParent(m_PlayerObjParent);
        lObj.transform.localScale = Vector3.one;
        lObj.transform.localPosition = Vector3.zero;
        PlayerInfoElement lScript = lObj.GetComponent<PlayerInfoElement>();
        aList.Add(lScript);
        // The flag passed is false only for the main lobby tab and true for the friend and ignore
        // tabs.
        lScript.SetPlayer(m_PlayerDetailInfoScript, aPlayer, m_Offset, aTab == EMatchmakingLobbyTab.MainLobby ? false : true, m_DummyPosPlayerDetail);
        // Every row shares one detail panel, and its handlers are set again on each add. Scrolling
        // stops while details show and resumes when they close.
        m_PlayerDetailInfoScript.SetCloseButtonEventHandler(() =>
        {
            m_PlayerListScrollRect.enabled = true;
        });
        m_PlayerDetailInfoScript.SetOnShowEventHandler(() =>
        {
            m_PlayerListScrollRect.enabled = false;
        });
        // A new row starts visible only if its tab is the current one.
        lScript.gameObject.SetActive(m_CurrentTab == aTab);
    }

    /// <summary>
    /// The animators are always refreshed. Everything else runs only on a real tab change: the
    /// search is cancelled, scrolling is re-enabled, the detail panel is hidden, the old rows are
    /// hidden and the new rows shown, then the matching panel is displayed.
    /// </summary>
    private void SetTab(EMatchmakingLobbyTab aTab)
    {
        for (int lI = 0; lI < m_TabAnimator.Length; ++lI)
        {
            m_TabAnimator[lI].SetBool("Selected", lI == (int)aTab);
        }

        if (m_CurrentTab == aTab)
        {
            return;
        }

        CancelSearchPlayerClick();
        m_PlayerListScrollRect.enabled = true;
        m_PlayerDetailInfoScript.gameObject.SetActive(false);
        // GetPlayerList returns null for GameLobby, which ActivatePlayerList ignores.
        ActivatePlayerList(GetPlayerList(m_CurrentTab), false);
        m_CurrentTab = aTab;
        ActivatePlayerList(GetPlayerList(m_CurrentTab), true);

        if (m_CurrentTab == EMatchmakingLobbyTab.GameLobby)
        {
            ShowLobby();

        }
        else
        {
            ShowPlayerList();
        }

    }

    private void ActivatePlayerList(List<PlayerInfoElement> aPlayerList, bool aActivate)
    {
        if (aPlayerList == null)
        {
            return;
        }

        for (int i = 0; i < aPlayerList.Count; ++i)
        {
            aPlayerList[i].gameObject.SetActive(aActivate);
        }
    }

    /// <summary>
    /// GameLobby maps to null because the seats are not held in these row lists.
    /// </summary>
    private List<PlayerInfoElement> GetPlayerList(EMatchmakingLobbyTab aTab)
    {
        switch (aTab)
        {
            case EMatchmakingLobbyTab.Friend:
                {
                    return m_FriendPlayers;
                }
            case EMatchmakingLobbyTab.Ignore:
                {
                    return m_IgnorePlayers;
                }
            case EMatchmakingLobbyTab.MainLobby:
                {
                    return m_LobbyPlayers;
                }
            default:
                {
                    return null;
                }
        }
    }
    #endregion

    #region lobby waiting
    /// <summary>
    /// Called when a player joined the lobby, refresh player slot list.
    /// </summary>
    /// <param name="aPlayer">APlayer : The player who just joined the lobby.</param>
    private void OnPlayerJoinedLobby(com.zenmerix.Player aPlayer)
    {
        // In a private game the joined player is passed to every seat. The seats are then
        // re-sorted so their display order reflects the update.
        if (MonoSingleton<GameManager>.Instance.GameInfo.IsPrivate)
        {
            for (int lI = 0; lI < m_LobbyPlayerObj.Length; ++lI)
            {
                m_LobbyPlayerObj[lI].PlayerJoinedLobby(aPlayer);
            }
        }

        SortLobbyPlayerList();
    }

    /// <summary>
    /// Called when the owner of a private game left the lobby.
    /// </summary>
    private void OwnerPrivateGameLeftLobby(com.zenmerix.Player aPlayer)
    {
        // The localized error text is formatted with the owner's name. The popup's callback does
        // nothing, so the reset and navigation below run right away.
        string lMessage = string.Format(LocalizationUtil.LocalizeString(ELocalizationSection.Error_msg, "CARC_ERROR_GENERIC_DECLINE_INVITE"), aPlayer.name);
        GenericPopup.Show(lMessage, ELocalizationSection.UI_HUD, GenericPopup.EPopupButtons.Ok, (result) =>
        {
        });
        MonoSingleton<GameManager>.Instance.GameInfo.Reset();
        ShowScreenAndCloseCurrent(EScreen.MultiplayerMenuScreen, false, null, true);
    }
    #endregion


    #region connection

    /// <summary>
    /// A server disconnect takes the same path as a lost connection.
    /// </summary>
    private void OnDisconnectedFromServerEvent()
    {
        LostConnection();
    }
    #endregion

    #region friend

    private void OnReceiveUserGameList()
    {
        // Only for private games, seat i's presence is refreshed from slot i. Missing players or
        // players without a DOWPlayer are skipped.
        if (MonoSingleton<GameManager>.Instance.GameInfo.IsPrivate)
        {
            List<AsmodeePlayer> lPlayers = new List<AsmodeePlayer>();
            foreach (KeyValuePair<int, AsmodeePlayer> lPlayerTemp in MonoSingleton<GameManager>.Instance.GameInfo.PlayersBySlotIndex)
            {
                lPlayers.Add(lPlayerTemp.Value);
            }

            if (m_LobbyPlayerObj != null)
            {
                for (int lI = 0; lI < m_LobbyPlayerObj.Length; ++lI)
                {
                    if (lI < lPlayers.Count && lPlayers[lI] != null && lPlayers[lI].DOWPlayer != null)
                    {
                        m_LobbyPlayerObj[lI].UpdatePresence(lPlayers[lI].DOWPlayer);
                    }
                }
            }
        }
    }


    #endregion

    #region popup lost connexion
    /// <summary>
    /// All events are unregistered first so no lobby handler runs behind the popup. On OK it
    /// records the navigation and opens the main menu, unless a main menu screen already exists.
    /// </summary>
    public override void LostConnection()
    {
        base.LostConnection();
        UnregisterEvents();
        GenericPopup.Show("CARC_ERROR_MAIN_MENU_POPUP_NO_CONNECTION", ELocalizationSection.Error_msg, GenericPopup.EPopupButtons.Ok, (result) =>
        {
            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, this.Screen, EScreen.MainMenuScreen, AmplitudeNavAction.back, AmplitudeOtherAction.not_applicable);
            if (!MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.MainMenuScreen))
            {
                ShowScreenAndCloseCurrent(EScreen.MainMenuScreen);
            }
        });
    }
    #endregion
}
