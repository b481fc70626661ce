/*
 * Runs the life of a match from a single persistent singleton. It starts new local games, resumes
 * local saves and online games, joins private games from invitations, loads tutorials, quits back
 * to the menu scene and reacts to server errors and disconnections. It shares GameInfo, created in
 * Init and handed to the online manager, and Game, which SetGameInstance sets once the game scene
 * has built it. The loading state lives in IsLoadingGame, m_WaitServerAnswer, m_GameIDNeedUpdate
 * and m_NbReceiveGameUpdate. Every game load ends in Internal_LoadGame, which switches to the game
 * scene and lets Wait_StartGame poll until the instance exists and has started. Online paths first
 * request fresh game data and retry on the game-list event. When a match is already running, each
 * path stops all coroutines and runs QuitGameCoroutine before loading the next one.
 */
using com.zenmerix;
using com.zenmerix.async;
using CoreDTO.Motd;
using allalor.igloo;
using allalor.igloo.managers;
using allalor.screenmanager;
using NodeEditorFramework.Standard;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Allalor.Igloo.Components;

/// <summary>
/// Other code reaches this object through MonoSingleton&lt;GameManager&gt;.Instance. Several
/// methods here also go through that path for their own members, such as Cheat_LoadRound and
/// GameInfo, and it resolves to this same object.
/// </summary>
public class GameManager : MonoSingleton<GameManager>
{
    public bool m_InternalAILog;
    public Color[] m_PlayerColor;
    public TileDragonHistoryFXData[] m_DragonHistoryFXData;
    public float[] m_TileSectionAlphaBlendPerColor;
    public MeepleColorData[] SpecialMeepleColorData;
    public MeepleColorData[] SpecialMeepleTransparentColorData;

    public CarcGameInfo GameInfo { get; set; }
    public const int MAX_PLAYERS = 6;
    /// <summary>
    /// Starting value for m_NbReceiveGameUpdate. Worked example with 2: the first game-list event
    /// without the requested game drops the counter to 1 and the second drops it to 0. The third
    /// miss hits the "&lt;= 0" branch, which returns to the main menu, and then the else branch,
    /// which resets the counter to 2 and unsubscribes. So three misses in a row abandon a request.
    /// </summary>
    public const int MAX_RECEIVE_GAME_UPDATE = 2;

    public EPlayerType[] m_PlayersSetting;
    public EPlayerClockTimeFormat m_DefaultPlayerClockFormat;

    /// <summary>
    /// PoolCreatorGame is initialised in SetGameInstance and cleared at the start of
    /// QuitGameCoroutine. PoolCreatorMenu is initialised once, after all managers report ready in
    /// WaitAllManagerIsReady.
    /// </summary>
    public PoolCreator PoolCreatorGame;
    public PoolCreator PoolCreatorMenu;

    public Color m_RobotSwapActiveColor;
    public Color m_RobotSwapInactiveColor;
    public Color m_FriendPresentActiveColor;
    public Color m_FriendPresentInactiveColor;
    public Color m_DotOnlineColor;
    public Color m_DotOfflineColor;
    public Color[] m_PlayerPanelBackGroundColor;

    public List<int> m_KarmaLevel;
    public List<int> m_RankLevel;

    public const int SHARED_MEEPLE_QUANTITY = 1;
    public const int MAX_MEEPLE_FOLLOWER_COUNT = 7;
    public const int MAX_MEEPLE_ABBOT_COUNT = 1;
    public const int MAX_MEEPLE_BIG_FOLLOWER_COUNT = 1;
    public const int MAX_MEEPLE_PIG_COUNT = 1;
    public const int MAX_MEEPLE_BUILDER_COUNT = 1;

    public const int POINTS_GAINED_FAIRY_START_TURN = 1;

    public const float ABOVE_TILE_FX_HEIGHT_BIRD_VIEW = 0.5f;
    public const float ABOVE_TILE_FX_HEIGHT_NORMAL_VIEW = 0.1f;

    public const float GAME_ROTATION = 45f;

    /// <summary>
    /// Passed as the save name to CreateSaveGame when LoadGame starts a fresh local game.
    /// </summary>
    public const string SAVEGAME_FILENAME = "SaveGame";
    public const string SAVEGAME_PATH = "SaveGame";
    protected const string FILE_NAME = "Debug_EventMessage.txt";

    /// <summary>
    /// Set by PauseGame and Dispose and cleared by UnPauseGame. UnPauseGame is called when
    /// Wait_StartGame finishes and when Internal_LoadTuto finishes. Read through GamePaused.
    /// </summary>
    bool m_GamePaused = false;

    /// <summary>
    /// Created and started in Init, but Update advances it only while an online game is running on
    /// a live connection with a connected player.
    /// </summary>
    public CarcaTimer m_CarcaTimer;

    //Cheat
    public int Cheat_NbMaxTileInGame;
    /// <summary>
    /// Debug round controls. With Cheat_LoadRound at -1 no cheat load is active. Above -1,
    /// OnReadyToResumeLocal leaves CurrentLocalGameInfo untouched, and SaveLocalGame skips the
    /// normal write unless it is asked for a copy.
    /// </summary>
    public int Cheat_IndexRound;
    public int Cheat_LoadRound = -1;


    /// <summary>
    /// Assigned only through SetGameInstance. It stays null until the game scene registers its
    /// instance, and many handlers below branch on it to tell "in a match" from "in menus".
    /// </summary>
    public GameInstance Game
    {
        get;
        private set;
    }
    public CameraTarget CamTarget { get; set; }
    public int CurrentRound;
    /// <summary>
    /// Written by Internal_LoadTuto, where it chooses between the base tutorial scene and the
    /// expansion tutorial scene.
    /// </summary>
    public EGameVersion CurrentTutorialGameVersion { get; private set; }

    /// <summary>
    /// Set to the save passed to ResumeLocalGame. SaveLocalGame checks its storage file together
    /// with Cheat_LoadRound to decide whether to skip saving.
    /// </summary>
    SaveGameDataManager.SaveGameStruct CurrentGameInfo; // used to reload when cheat activate

    /// <summary>
    /// Refreshed from the save manager's list after every successful SaveLocalGame write.
    /// ResetLocalGameInfo sets it back to a default struct.
    /// </summary>
    public SaveGameDataManager.SaveGameStruct CurrentLocalGameInfo { get; set; }
    public SaveGameDataManager.SaveGameStruct OrigineLocalGameInfo { get; set; } // For debug purpose only
    public GameFilter m_InitialGameFilter; // only for GameUnitTest, Use to reload filter at end of Game in Editor
    public GameFilter m_CurrentGameFilter; // Use to reload filter after coming back from match making
    public GameListScreen m_GameListScreen;//it contains gameList info, used in the resumelist
    public ExpansionDataMap ExpansionDataMap;

    // Online informations
    long m_GameIDNeedUpdate = -1L;
    /// <summary>
    /// Set when ProcessErrorDuringMatch shows an online reload popup, and cleared in that popup's
    /// button callback.
    /// </summary>
    bool m_ErrorReloadPopupDisplayed = false;
    /// <summary>
    /// Created in Init and consulted on every incoming invitation before the invitation popup is
    /// shown.
    /// </summary>
    public OnlineVersionChecker OnlineVersionChecker { get; private set; }

    /// <summary>
    /// Misses still allowed before an online data request gives up. See MAX_RECEIVE_GAME_UPDATE for
    /// the count traced step by step.
    /// </summary>
    int m_NbReceiveGameUpdate = MAX_RECEIVE_GAME_UPDATE;

    /// <summary>
    /// True from the moment game data is requested until the game-list event arrives. Together with
    /// m_GameIDNeedUpdate &gt;= 0, Update and the disconnection handlers use it to detect an online
    /// request in flight and abort it when the connection drops.
    /// </summary>
    private bool m_WaitServerAnswer = false;
    private bool m_LoadingGame = false;

    public bool GamePaused
    {
        get { return m_GamePaused; }
    }
    /// <summary>
    /// Guards LoadGame, LoadTuto and both resume methods against starting a second load. It is set
    /// at the start of each load. It is cleared when Wait_StartGame finishes, at the end of
    /// Internal_LoadTuto, by the abort and failed-request paths, and by OnMainMemnu.
    /// </summary>
    public bool IsLoadingGame
    {
        get
        {
            return m_LoadingGame;
        }
        private set
        {
            m_LoadingGame = value;
            if (ApplicationManager.useDebugLog)
            {
                Debug.Log("GameManager::IsLoadingGame SET = " + m_LoadingGame);
            }
        }

    }

    /// <summary>
    /// Short-circuit keeps GameInfo from being read while a game id is pending. For example, during
    /// an online resume m_GameIDNeedUpdate holds the requested id, so this is true even though
    /// GameInfo may not be marked online yet.
    /// </summary>
    public bool IsLoadingOnlineGame
    {
        get { return IsLoadingGame && (m_GameIDNeedUpdate > -1L || GameInfo.IsOnline == true); }
    }

    /// <summary>
    /// Builds the shared GameInfo and gives the same reference to the online manager. It then
    /// subscribes the connection, error, abort and invitation handlers below to the global event
    /// manager, and starts the readiness coroutine that prepares the menu pool.
    /// </summary>
    protected override void Init()
    {
        GameInfo = new CarcGameInfo("GameManager");
        MonoSingleton<AsmodeeManager>.Instance.GameInfo = GameInfo;
        MonoSingleton<AsmodeeManager>.Instance.DowManager.OnReceiveGameInvite += OnReceiveGameInvite;
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnUserIsConnected, OnUserIsConnected);

        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnDisconnectedFromServerEvent, OnDisconnectedFromServerEvent);
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnCantReconnectToServerEvent, OnReconnectedToServerError);
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnCantReconnectToServerEvent, OnCantReconnectToServerEvent);
        MonoSingleton<GenericEventManager>.Instance.AddListener<EErrorAsmodee>(EGlobalEvent.OnAsmodeeError, OnReconnectedToServerAsmodeeError);

        MonoSingleton<GenericEventManager>.Instance.AddListener<long>(EGlobalEvent.OnGameAborted, OnGameAbortedEvent);
        MonoSingleton<GenericEventManager>.Instance.AddListener<ErrorRequest>(EGlobalEvent.OnUnknowGame, OnUnknowGame);
        MonoSingleton<GenericEventManager>.Instance.AddListener<ErrorRequest>(EGlobalEvent.OnNotYourTurn, OnNotYourTurn);
        MonoSingleton<GenericEventManager>.Instance.AddListener<ErrorRequest>(EGlobalEvent.OnWrongState, OnWrongState);

        MonoSingleton<GenericEventManager>.Instance.AddListener<InvitationAnsweredRequest>(EGlobalEvent.OnDeclineInvite, OnDeclineInvite);

        OnlineVersionChecker = new OnlineVersionChecker();

        StartCoroutine(WaitAllManagerIsReady());
        m_CarcaTimer = new CarcaTimer();
        m_CarcaTimer.Start();
    }

    /// <summary>
    /// Marks the game paused and drops GameInfo. Update and GetGameID check GameInfo for null, so
    /// they simply skip their work afterwards. Only the invite delegate is unsubscribed here.
    /// </summary>
    public void Dispose()
    {
        m_GamePaused = true;
        GameInfo = null;
        MonoSingleton<AsmodeeManager>.Instance.DowManager.OnReceiveGameInvite -= OnReceiveGameInvite;
    }

    /// <summary>
    /// Waits for the base singleton's readiness routine and then one more end of frame before
    /// filling the menu pool, so the pool is created after the other managers are up.
    /// </summary>
    protected override IEnumerator WaitAllManagerIsReady()
    {

        yield return base.WaitAllManagerIsReady(); // Call MonoSingleton CoRoutine
        yield return new WaitForEndOfFrame();

        PoolCreatorMenu.InitPool();
    }

#region Resume
    /// <summary>
    /// Resumes a saved local game. If a match is running, it first leaves the online lobby when
    /// that match is online, then quits the match through a coroutine. Otherwise it loads straight
    /// away.
    /// </summary>
    public void ResumeLocalGame(SaveGameDataManager.SaveGameStruct aSaveGame)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + "  GameManager::ResumeLocalGame ");
        // A second resume while loading is ignored, so the first request keeps its loading screen
        // and flags.
        if (IsLoadingGame)
        {
            if (ApplicationManager.useDebugLog)
                Debug.LogWarning(Time.frameCount + GetGameID() + " GameManager::ResumeLocalGame already loading game");
            return;
        }

        IsLoadingGame = true;

        // Reuses an existing loading screen, or attaches one, so the screen is up before any scene
        // teardown starts.
        BaseScreen loadScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.LoadingScreen);
        if (loadScreen == null)
            loadScreen = MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.LoadingScreen) as LoadingScreen;

        if (Game != null)
        {
            // Stop WaitAdditionalPlayers loop
            if (GameInfo.IsOnline)
                MonoSingleton<AsmodeeManager>.Instance.DowManager.QuitLobbyOrGame();

            // Stops every coroutine on this object, including any running load or quit, so that
            // only the quit-then-resume sequence runs.
            StopAllCoroutines();
            StartCoroutine(DoQuitGameBeforeResumeLocal(aSaveGame));
        }
        else
        {
            OnReadyToResumeLocal(aSaveGame);
        }
        // Recorded after either path has started. In the no-game path the load has already begun
        // synchronously by this point.
        CurrentGameInfo = aSaveGame;
    }

    /// <summary>
    /// Quits with EScreen.None, so QuitGameCoroutine attaches no menu screen and does not reset
    /// GameInfo. OnReadyToResumeLocal resets GameInfo itself right after.
    /// </summary>
    IEnumerator DoQuitGameBeforeResumeLocal(SaveGameDataManager.SaveGameStruct aSaveGame)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + "  GameManager::DoQuitGameBeforeResumeLocal ");
        yield return StartCoroutine(QuitGameCoroutine(EScreen.None));
        OnReadyToResumeLocal(aSaveGame);
    }

    /// <summary>
    /// Prepares GameInfo and the save target, then loads. It points the save manager at the resumed
    /// file so that later SaveLocalGame calls write back into that same file. It calls
    /// Internal_LoadGame directly rather than LoadGame, so no new save file is created.
    /// </summary>
    void OnReadyToResumeLocal(SaveGameDataManager.SaveGameStruct aSaveGame)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager :: OnReadyToResumeLocal");

        GameInfo.Reset("GameManager");
        // While a cheat round load is active, the save being resumed is not stored as the current
        // local game.
        if (MonoSingleton<GameManager>.Instance.Cheat_LoadRound == -1)
            CurrentLocalGameInfo = aSaveGame;
        MonoSingleton<IglooSaveGameManager>.Instance.CurrentSaveGame = aSaveGame.m_StorageFile.FileName;
        Internal_LoadGame();
    }

    /// <summary>
    /// Resumes an online game by id. It has the same guard and loading screen as the local resume,
    /// but the game data must first be fetched from the server before anything loads.
    /// </summary>
    public void ResumeOnlineGame(long aGameId)
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + GetGameID() + " GameManager :: ResumeOnlineGame : aGameId = " + aGameId);
        }
        if (IsLoadingGame)
        {
            if (ApplicationManager.useDebugLog)
                Debug.LogWarning("GameManager :: ResumeOnlineGame already loading game");
            return;
        }

        IsLoadingGame = true;

        BaseScreen loadScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.LoadingScreen);
        if (loadScreen == null)
            loadScreen = MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.LoadingScreen) as LoadingScreen;

        // Detaches any local save file, so a local save name is not left attached to the online
        // session.
        MonoSingleton<IglooSaveGameManager>.Instance.CurrentSaveGame = null;
        if (Game != null)
        {
            // Stop WaitAdditionalPlayers loop
            if (GameInfo.IsOnline)
                MonoSingleton<AsmodeeManager>.Instance.DowManager.QuitLobbyOrGame();

            StopAllCoroutines();
            StartCoroutine(DoQuitGameBeforeResumeOnline(aGameId));
        }
        else
        {
            // With no match running, the request starts immediately. It still begins with the
            // one-second delay inside Wait_RequestOnlineGameData.
            StartCoroutine(Wait_RequestOnlineGameData(aGameId));
        }
    }

    /// <summary>
    /// Quits the current match, waits 2 seconds, then runs the request coroutine, which waits one
    /// more second. The server is asked for data at least 3 seconds after the quit finishes.
    /// </summary>
    IEnumerator DoQuitGameBeforeResumeOnline(long aGameId)
    {
        if(ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " ROBIN_RESUME GameManager::DoQuitGameBeforeResumeOnline for next game:" + aGameId);
        if (MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.LoadingScreen) == false)
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.LoadingScreen);
        yield return StartCoroutine(QuitGameCoroutine(EScreen.None));
        yield return new WaitForSeconds(2.0f);
        yield return StartCoroutine(Wait_RequestOnlineGameData(aGameId));
    }

    /// <summary>
    /// After a one-second pause, it marks the request as pending, records the id and subscribes to
    /// the game-list event before asking DowManager for updated data. Because the listener is added
    /// first, a reply dispatched during GetUpdatedGameData is still caught. From here
    /// IsLoadingOnlineGame is true because an id is pending.
    /// </summary>
    IEnumerator Wait_RequestOnlineGameData(long aGameId)
    {
        if (MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.LoadingScreen) == false)
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.LoadingScreen);

        if(ApplicationManager.useDebugLog && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null)
            Debug.Log(Time.frameCount + GetGameID() + " ROBIN_RESUME GameManager::Wait_RequestOnlineGameData current" + MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.game_id);
        
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " ROBIN_RESUME GameManager::Wait_RequestOnlineGameData request" + aGameId);
        yield return new WaitForSeconds(1.0f);

        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " ROBIN_RESUME GameManager::Wait_RequestOnlineGameData wait finish");
        m_WaitServerAnswer = true;
        m_GameIDNeedUpdate = aGameId;
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnReceiveUserGameList, OnReceiveAUserGameEvent);
        MonoSingleton<AsmodeeManager>.Instance.DowManager.GetUpdatedGameData(aGameId);
    }

    /// <summary>
    /// Handles each game-list refresh during an online resume. It looks for the pending id among
    /// the ongoing online games, then either retries, gives up to the main menu, or loads the game.
    /// The listener stays subscribed across retries and is removed only in the final branch.
    /// </summary>
    void OnReceiveAUserGameEvent()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + "  GameManager::OnReceiveAUserGameEvent");

        if (ApplicationManager.useDebugLog && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null)
            Debug.Log(Time.frameCount + GetGameID() + " ROBIN_RESUME GameManager::OnReceiveAUserGameEvent current" + MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.game_id);

        StatusReport aGameStatus = null;

        for (int i = 0; i < MonoSingleton<AsmodeeManager>.Instance.GetOnlineGameOnGoing.Count; i++)
        {
            if (MonoSingleton<AsmodeeManager>.Instance.GetOnlineGameOnGoing[i].game_id == m_GameIDNeedUpdate)
            {
                aGameStatus = MonoSingleton<AsmodeeManager>.Instance.GetOnlineGameOnGoing[i];
                break;
            }
        }
        // Cleared on every event, including retries. After the first miss, Update and the
        // disconnection handlers still see the request as pending through m_GameIDNeedUpdate.
        m_WaitServerAnswer = false;

        // Out of retries. The game is not in the list, so the code returns to the main menu with a
        // refresh screen and ends the load. Execution then continues into the else branch below,
        // which resets the counters and unsubscribes.
        if (aGameStatus ==null && m_NbReceiveGameUpdate <= 0)
        {
            if (ApplicationManager.useDebugLog && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null)
                Debug.Log(Time.frameCount + GetGameID() + " ROBIN_RESUME GameManager::OnReceiveAUserGameEvent back to main menu, not receive update from: " + m_NbReceiveGameUpdate);

            List<EScreen> aListScreenToRemove = new List<EScreen>()
            {
                EScreen.GenericPopup,
            };
            MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(aListScreenToRemove);
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MainMenuScreen);
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.RefreshScreen, false);
            IsLoadingGame = false;
        }
        // Still retries left. It only decrements the counter and keeps listening for the next
        // game-list event.
        if (aGameStatus == null && m_NbReceiveGameUpdate > 0)
        {
            if (ApplicationManager.useDebugLog && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null)
                Debug.Log(Time.frameCount + GetGameID() + " ROBIN_RESUME GameManager::OnReceiveAUserGameEvent wait next update from: " + m_NbReceiveGameUpdate);
            m_NbReceiveGameUpdate--;
        }
        else
        {
            // Reached when the game was found or retries ran out. Both cases restore the idle
            // counter and id and stop listening.
            m_NbReceiveGameUpdate = MAX_RECEIVE_GAME_UPDATE;
            m_GameIDNeedUpdate = -1L;
            if (ApplicationManager.useDebugLog && aGameStatus != null)
                Debug.Log(Time.frameCount + GetGameID() + " ROBIN_RESUME GameManager::OnReceiveAUserGameEvent receive" + aGameStatus.game_id);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnReceiveUserGameList, OnReceiveAUserGameEvent);
            if (aGameStatus != null)
            {
                // A game that is idle, terminated or aborted cannot be joined, so the load is
                // cancelled and the main menu comes back.
                if (aGameStatus.status == GameStatus.IDLE || aGameStatus.status == GameStatus.TERMINATED || aGameStatus.status == GameStatus.ABORTED)
                {
                    if (ApplicationManager.useDebugLog)
                        Debug.LogWarning(Time.frameCount + GetGameID() + " GameManager :: OnReceiveAUserGameEvent WARNING! Cannot load this game because the current status is: " + aGameStatus.status);
                    List<EScreen> aListScreenToRemove = new List<EScreen>()
                    {
                        EScreen.GenericPopup,
                    };
                    MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(aListScreenToRemove);
                    MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MainMenuScreen);
                    MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.RefreshScreen, false);
                    IsLoadingGame = false;
                }
                else
                {
                    // GameInfo is reset and marked online before DowManager rejoins, so the load
                    // that follows treats this as an online game. IsLoadingGame stays true until
                    // Wait_StartGame finishes.
                    GameInfo.Reset("GameManager");
                    GameInfo.IsOnline = true;
                    MonoSingleton<AsmodeeManager>.Instance.DowManager.RejoinGame(aGameStatus);
                    Internal_LoadGame();
                }
            }
            else
            {
                if (ApplicationManager.useDebugLog)
                    Debug.Log(Time.frameCount + GetGameID() + " ROBIN_RESUME GameManager::OnReceiveAUserGameEvent aGameStatus is Null");
            }
        }
    }

    /// <summary>
    /// Cancels an online resume or private join in flight when the connection is lost. Update and
    /// the disconnection handlers call it. It removes every request listener, rebuilds the main
    /// menu with a refresh screen, resets the request state and clears the loading flag.
    /// </summary>
    public void AbortResumeOnline()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + "  GameManager::AbortResumeOnline ");
        CleanPrivateListener();
        MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnReceiveUserGameList, OnReceiveAUserGameEvent);

        List<EScreen> aListScreenToRemove = new List<EScreen>()
        {
            EScreen.GenericPopup,
        };
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(aListScreenToRemove);

        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MainMenuScreen);
        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.RefreshScreen, false);

        m_NbReceiveGameUpdate = MAX_RECEIVE_GAME_UPDATE;
        m_GameIDNeedUpdate = -1L;
        m_WaitServerAnswer = false;

        // The no-connection message appears only if no generic popup currently exists, so it never
        // stacks on another popup.
        if (MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.GenericPopup) == null)
        {
            GenericPopup.Show("CARC_ERROR_MAIN_MENU_POPUP_NO_CONNECTION", ELocalizationSection.Error_msg, GenericPopup.EPopupButtons.Ok, (GenericPopup.EPopupResult result) =>
            {
            });
        }
        IsLoadingGame = false;
    }

#endregion Resume

#region LocalSave

    /// <summary>
    /// Writes the running local game to its save file. aResetSaveGamePath is passed through to the
    /// save manager. saveCopyGame first writes an extra copy into a newly created "EndGame" save,
    /// then writes the normal save as well. Online games are never saved here.
    /// </summary>
    public void SaveLocalGame(bool aResetSaveGamePath = true,bool saveCopyGame = false)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + "  GameManager::SaveLocalGame ");
        // During a cheat round load of a resumed file, normal saves are skipped so the loaded file
        // is not overwritten. Only an explicit copy still goes through.
        if (Cheat_LoadRound > -1 && CurrentGameInfo.m_StorageFile != null && saveCopyGame == false)
        {
            Debug.Log("GameManager :: SaveLocalGame no save current game, load with cheat");
            return;
        }
        if (GameInfo != null && !GameInfo.IsOnline)
        {
            // Serialised once and reused for both the copy and the normal save.
            string aDataToSave = GameInfo.CarcGameState.GetSaveGameData();
            string SaveGameName = MonoSingleton<IglooSaveGameManager>.Instance.CurrentSaveGame;
            // SaveGameName was read before this branch. The normal save below therefore targets
            // the file that was current on entry, whatever CreateSaveGame does to CurrentSaveGame.
            if(saveCopyGame)
            {
                // Create a EndGame SaveGames
                MonoSingleton<IglooSaveGameManager>.Instance.CreateSaveGame(MonoSingleton<GameManager>.Instance.GameInfo.PlayerCount,"EndGame");
                MonoSingleton<IglooSaveGameManager>.Instance.SaveGame(MonoSingleton<IglooSaveGameManager>.Instance.CurrentSaveGame, aDataToSave,true);
            }
            if (!string.IsNullOrEmpty(SaveGameName))
            {
                MonoSingleton<IglooSaveGameManager>.Instance.SaveGame(SaveGameName, aDataToSave, aResetSaveGamePath);
                IglooSaveGameManager aLoader = MonoSingleton<IglooSaveGameManager>.Instance;
                // Looks up the entry just written by its name, so CurrentLocalGameInfo reflects
                // the file as saved.
                CurrentLocalGameInfo = aLoader.SaveGameList[SaveGameName];
            }
            else
            {
                // No save name means nothing is written. This happens, for example, after a resume
                // cleared CurrentSaveGame.
                Debug.LogWarning("GameManager :: SaveLocalGame WARNING : Invalid filename, game cannot be saved!");
            }
        }
    }
#endregion LocalSave

#region JoinPrivateMatchMakingGame
    /// <summary>
    /// Can be School, 2Pgame
    /// </summary>
    /// <param name="aGameId"></param>
    public void AccepteInvitePrivateGame(long aGameId)
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + " GameManager :: ResumeOnlineGame : aGameId = " + aGameId);
        }

        // These two listeners receive the final outcome of joining. OnPlayerJoinedPrivateSucess
        // and OnPlayerJoinedPrivateFailed each remove both listeners, and CleanPrivateListener
        // also removes them on abort.
        MonoSingleton<GenericEventManager>.Instance.AddListener<Player>(EGlobalEvent.OnPlayerJoinedLobby, OnPlayerJoinedPrivateSucess);
        MonoSingleton<GenericEventManager>.Instance.AddListener<LobbyJoinDeniedRequest.JoinError>(EGlobalEvent.OnPlayerJoinLobbyDenied, OnPlayerJoinedPrivateFailed);

        // Go back to menu, it's no problem, becaue we to join the lobby in a sec
        List<EScreen> aListScreenToRemove = new List<EScreen>()
        {
            EScreen.GenericPopup,
        };
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(aListScreenToRemove);

        IsLoadingGame = true;
        BaseScreen loadScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.LoadingScreen);
        if (loadScreen == null)
            loadScreen = MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.LoadingScreen) as LoadingScreen;

        // Leave the lobby
        if (GameInfo.IsOnline)
            MonoSingleton<AsmodeeManager>.Instance.DowManager.QuitLobbyOrGame();
        
        // Quit a game
        if (Game != null)
        {
            // Need to save game if local mode
            if (!GameInfo.IsOnline)
            {
                // The local game is saved before the quit tears it down. CurrentSaveGame is then
                // cleared so later saves do not write over that file.
                SaveLocalGame();
                MonoSingleton<IglooSaveGameManager>.Instance.CurrentSaveGame = null;
            }

            // Stop WaitAdditionalPlayers loop
            StopAllCoroutines();
            StartCoroutine(DoQuitGameBeforeAcceptePrivateGame(aGameId));
        }
        else
        {
            RequestOnlineGameDataAcceptePrivateGame(aGameId);
        }
    }

    /// <summary>
    /// Same sequence as the online resume: wait for the quit, pause 2 seconds, then request the
    /// invited game's data.
    /// </summary>
    IEnumerator DoQuitGameBeforeAcceptePrivateGame(long aGameId)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + " ONLINE GameManager::DoQuitGameBeforeAcceptePrivateGame:" + aGameId);
        yield return StartCoroutine(QuitGameCoroutine(EScreen.None));
        yield return new WaitForSeconds(2.0f);
        RequestOnlineGameDataAcceptePrivateGame(aGameId);
    }

    /// <summary>
    /// Marks the request as pending and records the id. It subscribes the private-game handler
    /// before asking DowManager for fresh data, mirroring Wait_RequestOnlineGameData but with no
    /// initial delay.
    /// </summary>
    public void RequestOnlineGameDataAcceptePrivateGame(long aGameId)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + " ONLINE GameManager::RequestOnlineGameDataAcceptePrivateGame:" + aGameId);
        m_WaitServerAnswer = true;
        m_GameIDNeedUpdate = aGameId;
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnReceiveUserGameList, OnReceiveAUserGameEventForPrivateGame);
        MonoSingleton<AsmodeeManager>.Instance.DowManager.GetUpdatedGameData(aGameId);
    }

    /// <summary>
    /// Handles each game-list refresh for an accepted invitation. It searches the user's full game
    /// list rather than only ongoing games, and uses the same three-miss retry rule as the resume
    /// handler. When the game is found and joinable, it builds the player list and accepts the
    /// invitation instead of loading a scene.
    /// </summary>
    void OnReceiveAUserGameEventForPrivateGame()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + " DOWManager::OnReceiveAUserGameEventForPrivate status:" + m_GameIDNeedUpdate);
        StatusReport aGameStatus = null;
        m_WaitServerAnswer = false;

        for (int i = 0; i < MonoSingleton<AsmodeeManager>.Instance.DowManager.CurrentUserAllGameList.Count; i++)
        {
            if (MonoSingleton<AsmodeeManager>.Instance.DowManager.CurrentUserAllGameList[i].game_id == m_GameIDNeedUpdate)
            {
                aGameStatus = MonoSingleton<AsmodeeManager>.Instance.DowManager.CurrentUserAllGameList[i];
                break;
            }
        }
        if (aGameStatus == null && m_NbReceiveGameUpdate <= 0)
        {
            if (ApplicationManager.useDebugLog && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null)
                Debug.Log(Time.frameCount + GetGameID() + " ROBIN_RESUME GameManager::OnReceiveAUserGameEvent back to main menu, not receive update from: " + m_NbReceiveGameUpdate);

            List<EScreen> aListScreenToRemove = new List<EScreen>()
            {
                EScreen.GenericPopup,
            };
            MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(aListScreenToRemove);
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MainMenuScreen);
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.RefreshScreen, false);
            IsLoadingGame = false;
        }
        if (aGameStatus == null && m_NbReceiveGameUpdate > 0)
        {
            if (ApplicationManager.useDebugLog && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null)
                Debug.Log(Time.frameCount + GetGameID() + " ROBIN_RESUME GameManager::OnReceiveAUserGameEvent wait next update from: " + m_NbReceiveGameUpdate);
            m_NbReceiveGameUpdate--;
        }
        else
        {
            m_NbReceiveGameUpdate = MAX_RECEIVE_GAME_UPDATE;
            m_GameIDNeedUpdate = -1L;
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnReceiveUserGameList, OnReceiveAUserGameEventForPrivateGame);
            // Retries exhausted without a match. The main-menu branch above has already run, so
            // there is nothing left to do.
            if (aGameStatus == null)
                return;
            // A finished game also drops the join listeners, because no lobby join will follow.
            if (aGameStatus.status == GameStatus.IDLE || aGameStatus.status == GameStatus.TERMINATED || aGameStatus.status == GameStatus.ABORTED)
            {
                Debug.LogWarning("DOWManager :: OnReceiveAUserGameEventForPrivate WARNING! Cannot load this game because the current status is: " + aGameStatus.status);
                CleanPrivateListener();
                IsLoadingGame = false;
                List<EScreen> aListScreenToRemove = new List<EScreen>()
                {
                    EScreen.GenericPopup,
                };
                MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(aListScreenToRemove);
                MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MainMenuScreen);
                MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.RefreshScreen, false);
            }
            else
            {
                // Each server player becomes a CarcPlayer, and its agent is chosen from that
                // player's status in the game.
                GameInfo.Reset("GameManager");
                GameInfo.IsOnline = true;
                for (int i = 0; i < aGameStatus.players.Count; i++)
                {
                    if (ApplicationManager.useDebugLog)
                        Debug.Log(Time.frameCount + " DEBUG AGENT ResumeListGame::OnReceiveAUserGameEvent add players" + aGameStatus.players[i].name);
                    CarcPlayer aClient = new CarcPlayer(aGameStatus.players[i]);

                    // Search if this player has remaining_time = 0
                    bool bHaveLostByTime = false;
                    for (int j = 0; j < aGameStatus.clock.Count; j++)
                    {
                        if (aGameStatus.clock[j].player_id == aGameStatus.players[i].id && aGameStatus.clock[j].clock.remaining <= 0)
                        {
                            bHaveLostByTime = true;
                            break;
                        }
                    }

                    if (aGameStatus != null)
                    {
                        // A player who forfeited, left or ran out of time is driven by a medium
                        // AI, unless that player is the local user, who keeps a human agent.
                        // Example: an opponent listed in left_players gets an AIAgent, while the
                        // local user listed there stays human.
                        if (aGameStatus.forfeiters.Contains(aGameStatus.players[i].id) || aGameStatus.left_players.Contains(aGameStatus.players[i].id) || bHaveLostByTime)
                        {
                            if (MonoSingleton<AsmodeeManager>.Instance.DowManager.GetMyPlayer().id != aGameStatus.players[i].id)
                            {
                                aClient.Agent = new AIAgent(EAILevel.Medium);
                            }
                            else
                            {
                                aClient.Agent = new HumanAgent();
                            }
                        }
                        else
                        {
                            aClient.Agent = new HumanAgent();
                        }
                    }
                    else
                    {
                        aClient.Agent = new HumanAgent();
                    }
                    MonoSingleton<GameManager>.Instance.GameInfo.AddPlayer(aClient);
                }
                // Tells the server which game is active, then accepts the invitation.
                // IsLoadingGame is cleared here. Moving on is left to the lobby join events
                // handled below.
                MonoSingleton<AsmodeeManager>.Instance.DowManager.ServerConnection.SwitchedToGameRequest(aGameStatus.game_id);
                MonoSingleton<AsmodeeManager>.Instance.DowManager.ServerConnection.AcceptInvitation(aGameStatus.game_id);
                IsLoadingGame = false;
            }
        }
    }

    /// <summary>
    /// Join succeeded. It unsubscribes both join listeners and marks the game private. It then
    /// shows the matchmaking lobby over the main menu and removes this game's invite from the
    /// displayed list.
    /// </summary>
    void OnPlayerJoinedPrivateSucess(Player aPlayer)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + " ONLINE GameManager::PlayerJoinSuccess InGame Scene:" + (MonoSingleton<GameManager>.Instance.Game != null).ToString());

        MonoSingleton<GenericEventManager>.Instance.RemoveListener<Player>(EGlobalEvent.OnPlayerJoinedLobby, OnPlayerJoinedPrivateSucess);
        MonoSingleton<GenericEventManager>.Instance.RemoveListener<LobbyJoinDeniedRequest.JoinError>(EGlobalEvent.OnPlayerJoinLobbyDenied, OnPlayerJoinedPrivateFailed);

        MonoSingleton<GameManager>.Instance.GameInfo.IsPrivate = true;

        List<EScreen> aListScreenToRemove = new List<EScreen>()
        {
            EScreen.GenericPopup,
        };
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreen( aListScreenToRemove);
        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MainMenuScreen);
        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MatchmakingLobbyScreen, EScreen.RefreshScreen);

        if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null)
            MonoSingleton<AsmodeeManager>.Instance.DowManager.RemoveInviteGameFromListDisplayedPopup(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.game_id);
    }
    /// <summary>
    /// Join denied. It unsubscribes both listeners, returns to the main menu with a refresh screen
    /// and removes the invite from the displayed list. It does not change IsLoadingGame.
    /// </summary>
    void OnPlayerJoinedPrivateFailed(LobbyJoinDeniedRequest.JoinError aCause)
    {
        if (ApplicationManager.useDebugLog)
            Debug.LogError(Time.frameCount + " ONLINE GameManager::OnPlayerJoinedPrivateFailed:" + aCause);

        MonoSingleton<GenericEventManager>.Instance.RemoveListener<Player>(EGlobalEvent.OnPlayerJoinedLobby, OnPlayerJoinedPrivateSucess);
        MonoSingleton<GenericEventManager>.Instance.RemoveListener<LobbyJoinDeniedRequest.JoinError>(EGlobalEvent.OnPlayerJoinLobbyDenied, OnPlayerJoinedPrivateFailed);

        List<EScreen> aListScreenToRemove = new List<EScreen>()
        {
            EScreen.GenericPopup,
        };
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(aListScreenToRemove);
        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MainMenuScreen);
        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.RefreshScreen, false);

        if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null)
            MonoSingleton<AsmodeeManager>.Instance.DowManager.RemoveInviteGameFromListDisplayedPopup(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.game_id);
    }

    /// <summary>
    /// Removes all three listeners used by the private-join flow, so no late event can act on a
    /// cancelled request.
    /// </summary>
    public void CleanPrivateListener()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + "  GameManager::CleanPrivateListener ");
        MonoSingleton<GenericEventManager>.Instance.RemoveListener<Player>(EGlobalEvent.OnPlayerJoinedLobby, OnPlayerJoinedPrivateSucess);
        MonoSingleton<GenericEventManager>.Instance.RemoveListener<LobbyJoinDeniedRequest.JoinError>(EGlobalEvent.OnPlayerJoinLobbyDenied, OnPlayerJoinedPrivateFailed);
        MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnReceiveUserGameList, OnReceiveAUserGameEventForPrivateGame);
    }
    #endregion JoinPrivateMatchMakingGame

    #region QuitGame
    /// <summary>
    /// End the current match or/and go back to serveur scene
    /// </summary>
    /// <param name="aScreenToLoad">Display a screen after destructing game scene</param>
    public void QuitGame(EScreen aScreenToLoad = EScreen.MainMenuScreen)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + " GameManager::QuitGame to " + aScreenToLoad);

        StopAllCoroutines();
        StartCoroutine(QuitGameCoroutine(aScreenToLoad));
    }

    /// <summary>
    /// Tears down the match and returns to the menu scene in this order: loading screen, game
    /// pools, the game instance's own quit, the GameInfo reset, the scene change, the requested
    /// screens, and finally removal of the loading screen. Resume and invitation paths pass
    /// EScreen.None so they can load the next game themselves.
    /// </summary>
    IEnumerator QuitGameCoroutine(EScreen aScreenToLoad)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + "  GameManager::QuitGameCoroutine ");
        // Display loading screen for clean transition between match and not match
        if (MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.LoadingScreen) == false)
        {
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.LoadingScreen);
            // The one-second wait happens only when the loading screen was attached just now,
            // giving it time to become fully visible before teardown.
            yield return new WaitForSeconds(1.0f); // Need to wait for load screen is totaly enable to avoid bug
        }

        // Destroy all permanent object in scene (meeple, themeTheme,...)
        if (PoolCreatorGame != null)
            PoolCreatorGame.ClearPools();
        else
            if (ApplicationManager.useDebugLog)
                Debug.LogError("GameManager::QuitGameCoroutine PoolCreatorGame == null");

        // Destroy all not permanent object of the current scene (popup,...)
        if (Game != null)
        {
            // Waits on the game instance's own quit routine, which handles objects that are not
            // pooled.
            yield return Game.QuitGame();
        }
        else
        {
            if (ApplicationManager.useDebugLog)
                Debug.LogError("GameManager::QuitGameCoroutine Game == null");
            // With no game instance, it still waits one second to keep the timing of the
            // transition.
            yield return new WaitForSeconds(1.0f);
        }

        // Reset GameInfo
        if (aScreenToLoad == EScreen.MainMenuScreen)
        {
            if (GameInfo != null)
                GameInfo.Reset("GameManager");
            else
                if(ApplicationManager.useDebugLog)
                    Debug.LogError("GameManager::QuitGameCoroutine GameInfo == null");
        }

        // Then go back to main menu scene
        yield return StartCoroutine(MonoSingleton<GameSceneManager>.Instance.ChangeSceneWithoutTransitionAsync(EScene.MenuScene, null)); // Add loading screen during this process

        // Attach a screen if necessary
        if (aScreenToLoad != EScreen.None)
        {
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MainMenuScreen);
            if (aScreenToLoad != EScreen.MainMenuScreen)
                MonoSingleton<ScreenManager>.Instance.AttachScreen(aScreenToLoad);
        }

        // Remove load screen to avoid bug
        if (MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.LoadingScreen))
        {
            MonoSingleton<ScreenManager>.Instance.RemoveScreen(EScreen.LoadingScreen);
        }
    }

    /// <summary>
    /// Restores the idle loading and online request state. It does not remove any event listener.
    /// </summary>
    public void OnMainMemnu()
    {
        IsLoadingGame = false;
        m_WaitServerAnswer = false;
        m_GameIDNeedUpdate = -1;
        m_NbReceiveGameUpdate = MAX_RECEIVE_GAME_UPDATE;
    }
    #endregion Quit game

    #region Error
    /// <summary>
    /// Errors can occur during match, force a reload by resuming game
    /// </summary>
    public void ProcessErrorDuringMatch()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::ProcessErrorDuringMatch");
        if (Game != null)
        {

            // Case online
            if (GameInfo.IsOnline)
            {
                // A new popup is shown unless one is already up and a load is also in progress.
                // Example: flag set but IsLoadingGame false still shows another popup.
                if (!m_ErrorReloadPopupDisplayed || !IsLoadingGame)
                {
                    if (ApplicationManager.useDebugLog)
                        Debug.Log(Time.frameCount + GetGameID() + " GameManager::ProcessErrorDuringMatch display error popup");
                    m_ErrorReloadPopupDisplayed = true;
                    // The connection counts as usable only with a connected player, current game
                    // details and a game id above 0.
                    if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer != null && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.game_id > 0L)
                    {
                        // Connection is OK
                        GenericPopup.Show("CARC_ERROR_GENERIC_RELOAD", ELocalizationSection.Error_msg, GenericPopup.EPopupButtons.Ok, (GenericPopup.EPopupResult result) =>
                        {
                            if (ApplicationManager.useDebugLog)
                                Debug.Log(Time.frameCount + GetGameID() + " GameManager::ProcessErrorDuringMatch error popup clicked (connection not lost)");
                            // Need to know if the game is match or tuto
                            if (Game != null)
                            {
                                MonoSingleton<AmplitudeManager>.Instance.MatchStop(AmplitudeEndGameReason.quit);
                            }
                            // Game is still set at this point, so ResumeOnlineGame quits the
                            // broken match before requesting fresh data for the same id.
                            ResumeOnlineGame(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.game_id);
                            m_ErrorReloadPopupDisplayed = false;
                        });
                    }
                    else
                    {
                        // Connection is KO, back to main menu
                        GenericPopup.Show("CARC_ERROR_MAIN_MENU_POPUP_NO_CONNECTION", ELocalizationSection.Error_msg, GenericPopup.EPopupButtons.Ok, (GenericPopup.EPopupResult result) =>
                        {
                            if (ApplicationManager.useDebugLog)
                                Debug.Log(Time.frameCount + GetGameID() + " GameManager::ProcessErrorDuringMatch error popup clicked (lost connection)");
                            // Need to know if the game is match or tuto
                            if (Game != null)
                            {
                                MonoSingleton<AmplitudeManager>.Instance.MatchStop(AmplitudeEndGameReason.quit);
                            }
                            // Need to quit lobby that someone reconnect in lobbyRoom
                            MonoSingleton<AsmodeeManager>.Instance.DowManager.QuitLobbyOrGame();
                            QuitGame(EScreen.MainMenuScreen);
                            m_ErrorReloadPopupDisplayed = false;
                        });
                    }
                }
            }
            else // Case local
            {
                // Need to know if the game is match or tuto
                if (Game != null)
                {
                    MonoSingleton<AmplitudeManager>.Instance.MatchStop(AmplitudeEndGameReason.quit);
                }
                // The local state is saved before the popup, so closing it cannot lose progress.
                SaveLocalGame();
                GenericPopup.Show("CARC_ERROR_DISCONNECT_RETURN_TO_MAIN", ELocalizationSection.Error_msg, GenericPopup.EPopupButtons.Ok, (GenericPopup.EPopupResult result) =>
                {
                    if (GameInfo.IsTutorial())
                        TutorialManager.Instance.Quit();
                    MonoSingleton<AsmodeeManager>.Instance.DowManager.QuitLobbyOrGame();
                    QuitGame(EScreen.MainMenuScreen);
                });
            }
        }
        else // Case GameInstance is null, retrun to main menu
        {
            List<EScreen> aListScreenToRemove = new List<EScreen>()
            {
                EScreen.GenericPopup,
            };
            MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(aListScreenToRemove);
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MainMenuScreen);
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.RefreshScreen, false);
        }
    }
    #endregion Error

    /// <summary>
    /// Online clocks advance only while the game is online, the connection is up and a player is
    /// connected. Local games never tick them here.
    /// </summary>
    void Update()
    {
        if (GameInfo != null && GameInfo.IsOnline && MonoSingleton<ConnectionManager>.Instance.Connected && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer != null)
        {
            m_CarcaTimer.Update();
            GameInfo.DecreaseClock();
        }

        if (IsLoadingGame)
        {
            // Triggered while an online resume or private join is waiting on the server. A lost
            // connection or a missing player aborts the request instead of waiting indefinitely.
            if (m_WaitServerAnswer || m_GameIDNeedUpdate >= 0L)
            {
                // Case online resuming, waiting for update from DowManager
                if (!MonoSingleton<ConnectionManager>.Instance.Connected || MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer == null)
                {
                    AbortResumeOnline();
                }
            }
        }
        // Debug pause for the AI: when enabled, each release of Space toggles WaitAI.
        if(GameInfo != null && GameInfo.IsAiWaitDebug && Input.GetKeyUp(KeyCode.Space))
        {
            GameInfo.WaitAI = !GameInfo.WaitAI;
        }
    }

#region LoadGame
    /// <summary>
    /// Starts the game set up in GameInfo. It refuses while another load runs and creates a fresh
    /// local save before loading, so that later SaveLocalGame calls have a file to write into.
    /// </summary>
    public void LoadGame()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + "  GameManager::LoadGame ");
        if (IsLoadingGame)
        {
            if (ApplicationManager.useDebugLog)
                Debug.LogWarning("GameManager::LoadGame already loading game");
            return;
        }
        // A new local game gets its own save game, which SaveLocalGame writes into.
        if (!GameInfo.IsOnline)
            MonoSingleton<IglooSaveGameManager>.Instance.CreateSaveGame(GameInfo.PlayerCount, SAVEGAME_FILENAME);
        Internal_LoadGame();
    }
    /// <summary>
    /// Shared final load step for new games, local resumes and online resumes. It leaves the main
    /// lobby, shows the loading screen, switches to the game scene and starts waiting for the game
    /// to begin.
    /// </summary>
    void Internal_LoadGame()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() +" GameManager::Internal_LoadGame ");
        IsLoadingGame = true;

        // Need to leave the lobby to avoid reconnect issue
        MonoSingleton<AsmodeeManager>.Instance.DowManager.ExitMainLobby(); // Not need to create a new connection by joining main room

        BaseScreen loadScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.LoadingScreen);
        if (loadScreen == null)
            loadScreen = MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.LoadingScreen) as LoadingScreen;

        MonoSingleton<GameSceneManager>.Instance.ChangeSceneWithoutTransition(EScene.GameScene); // Add loading screen during this process
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(new List<EScreen>() { EScreen.LoadingScreen, EScreen.GenericPopup });

        StartCoroutine(Wait_StartGame());
    }
    /// <summary>
    /// Skips one frame, then polls each frame, with no time limit, until SetGameInstance has stored
    /// an instance and that instance reports it has started. Only then does it unpause and end the
    /// load.
    /// </summary>
    IEnumerator Wait_StartGame()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::Wait_StartGame ");
        yield return null;
        // GameInstance init is slower than this coroutine, we need to wait to load save game
        while (Game == null)
        {
            yield return null;
        }

        while (!Game.GameStarted)
        {
            yield return null;
        }
        UnPauseGame();
        IsLoadingGame = false;
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::Wait_StartGame Loading end");
    }

#endregion Load Game

#region TUTO

    /// <summary>
    /// Refuses while another load is running, then loads the tutorial for the given version.
    /// </summary>
    public void LoadTuto(EGameVersion aVersion)
    {
        if (IsLoadingGame)
        {
            if (ApplicationManager.useDebugLog)
                Debug.LogWarning("GameManager::LoadTuto already loading game");
            return;
        }

        Internal_LoadTuto(aVersion);
    }

    /// <summary>
    /// Base uses its own tutorial scene, and expansions with a configured tutorial use the other
    /// tutorial scene. Any other version changes no scene, but the screens are still cleared, the
    /// game unpaused and the loading flag cleared. Unlike Internal_LoadGame, nothing waits for the
    /// scene to start.
    /// </summary>
    void Internal_LoadTuto(EGameVersion aVersion)
    {
        CurrentTutorialGameVersion = aVersion;
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::Internal_LoadTuto ");
        IsLoadingGame = true;

        // Need to leave the lobby to avoid reconnect issue
        MonoSingleton<AsmodeeManager>.Instance.DowManager.ExitMainLobby(); // Not need to create a new connection by joining main room

        BaseScreen loadScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.LoadingScreen);
        if (loadScreen == null)
            loadScreen = MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.LoadingScreen) as LoadingScreen;

        if (CurrentTutorialGameVersion == EGameVersion.Base)
        {
            MonoSingleton<GameSceneManager>.Instance.ChangeSceneWithoutTransition(EScene.TutoScene);
        }
        else if(MonoSingleton<ApplicationManager>.Instance.Configuration.ExpansionTutorialConfig.DoesGameVersionHaveTutorial(CurrentTutorialGameVersion))
        {
            MonoSingleton<GameSceneManager>.Instance.ChangeSceneWithoutTransition(EScene.LHTutoScene);
        }

        MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(new List<EScreen>() { EScreen.LoadingScreen, EScreen.GenericPopup });

        UnPauseGame();
        IsLoadingGame = false;
    }

    /// <summary>
    /// Mirrors the scene choice in Internal_LoadTuto: true only for Base or for versions the
    /// expansion tutorial config lists.
    /// </summary>
    public bool DoesGameVersionHaveTutorial(EGameVersion aVersion)
    {
        return aVersion == EGameVersion.Base ||
            MonoSingleton<ApplicationManager>.Instance.Configuration.ExpansionTutorialConfig.DoesGameVersionHaveTutorial(aVersion);
    }

#endregion TUTO

    /// <summary>
    /// Clears the remembered local save back to a default struct.
    /// </summary>
    public void ResetLocalGameInfo()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::ResetLocalGameInfo ");
        CurrentLocalGameInfo = new SaveGameDataManager.SaveGameStruct();
    }

    /// <summary>
    /// An invitation is checked against the online version first, and the callback carries the game
    /// details and inviter on to ValidateInvitation.
    /// </summary>
    void OnReceiveGameInvite(IGameDetails aGameDetails, Player aInvitedBy)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log("GameManager::OnReceiveGameInvite by:" + aInvitedBy.name);

        OnlineVersionChecker.HasLatestVersion((bool success, bool result) => ValidateInvitation(success, result, aGameDetails, aInvitedBy));
    }

    /// <summary>
    /// Declines the invite and asks for an update only when the version check succeeded and
    /// reported an outdated client. A failed check falls through to the normal path.
    /// </summary>
    void ValidateInvitation(bool versionCheckSuccessful, bool hasLatestVersion, IGameDetails aGameDetails, Player aInvitedBy)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log("GameManager::ValidateInvitation by:" + aInvitedBy.name);

        if (versionCheckSuccessful && !hasLatestVersion)
        {
            if (ApplicationManager.useDebugLog && MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLogDeep)
                Debug.Log("GameManager::ValidateInvitation versionCheckSuccessful:" + versionCheckSuccessful + " hasLatestVersion:" + hasLatestVersion);
            ShowNeedToUpdatePopup();
            MonoSingleton<AsmodeeManager>.Instance.DowManager.DeclineGameInvite(aGameDetails.game_id);
        }
        else
        {
            if (ApplicationManager.useDebugLog && MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLogDeep)
                Debug.Log("GameManager::ValidateInvitation display Invite");

            // In case IncomingGameAvailableEvent is send twice, test if popup already displayed
            bool bPopUpAlreadyDisplay = false;
            if (MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.InvitePopup))
            {
                List<BaseScreen> screens = MonoSingleton<ScreenManager>.Instance.GetScreens(EScreen.InvitePopup);
                if(screens.Count > 0)
                {
                    for (int i = 0; i < screens.Count; i++)
                    {
                        if (screens[i].GetComponent<InvitationPopup>().GameId == aGameDetails.game_id)
                        {
                            if (ApplicationManager.useDebugLog && MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLogDeep)
                                Debug.Log("GameManager::ValidateInvitation display Invite for:" + aGameDetails.game_id + " already displayed");
                            bPopUpAlreadyDisplay = true;
                            break;
                        }
                    }
                }
            }

            // While waiting for its own private game to start, the user declines every incoming
            // invitation automatically, even if a popup already exists.
            if (MonoSingleton<AsmodeeManager>.Instance.DowManager.IsWaitingForStartPrivateGame)
            {
                MonoSingleton<AsmodeeManager>.Instance.DowManager.DeclineGameInvite(aGameDetails.game_id);
            }
            else if (!bPopUpAlreadyDisplay)
            {
                InvitationPopup aPopup = MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.InvitePopup) as InvitationPopup;
                aPopup.SetGameDetails(aGameDetails.configuration, aInvitedBy.name, aGameDetails.game_id, aGameDetails.players.Count);
            }
        }
    }

    /// <summary>
    /// Closes every invitation popup currently attached.
    /// </summary>
    public void CancelAllPendingInvitePopup()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::CancelAllPendingInvitePopup ");
        List<BaseScreen> aListScreens = MonoSingleton<ScreenManager>.Instance.GetScreens(EScreen.InvitePopup);
        for (int i = 0; i < aListScreens.Count; i++)
        {
            aListScreens[i].Close();
        }
    }

    /// <summary>
    /// Storing the instance releases the first wait loop in Wait_StartGame. The game pools filled
    /// here are cleared again in QuitGameCoroutine.
    /// </summary>
    public void SetGameInstance(GameInstance aGameInstance)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::SetGameInstance ");
        Game = aGameInstance;
        PoolCreatorGame.InitPool();
    }

    /// <summary>
    /// Acts only while an online game has started. QuitGame only starts the quit coroutine, so the
    /// current game details are cleared and the popup is shown before the teardown actually runs.
    /// </summary>
    void OnCantReconnectToServerEvent()
    {
        ApplicationManager aAppMan = MonoSingleton<ApplicationManager>.Instance;
        if (Debug.isDebugBuild || aAppMan.Configuration.UseDebugLog)
        {
            Debug.Log("GameManager::OnCantReconnectToServerEvent");
        }
        // IF we are in a game we have to go back to main menu
        if ((GameInfo.IsOnline && MonoSingleton<AsmodeeManager>.Instance.DowManager.IsGameStarted))
        {
            QuitGame(EScreen.MainMenuScreen);
            if (MonoSingleton<AsmodeeManager>.Instance.GameInfo.IsOnline)
                MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails = null;
            GenericPopup.Show("CARC_ERROR_MAIN_MENU_POPUP_NO_CONNECTION", ELocalizationSection.Error_msg, GenericPopup.EPopupButtons.Ok, null);
        }
    }

    /// <summary>
    /// Sets the flag and broadcasts OnGamePaused with true. UnPauseGame below sends false.
    /// </summary>
    public void PauseGame()
    {
        if (Debug.isDebugBuild || MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLog)
            Debug.Log("GameManager::PauseGame");
        m_GamePaused = true;
        MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnGamePaused, true);
    }

    public void UnPauseGame()
    {
        if (Debug.isDebugBuild || MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLog)
            Debug.Log("GameManager::UnPauseGame");
        m_GamePaused = false;
        MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnGamePaused, false);
    }

    /// <summary>
    /// Records the purchase in the store data and saves it. When aDisplayContent is set, it shows a
    /// confirmation and dispatches OnBuyNewContentSucess only after the popup is dismissed.
    /// Otherwise it dispatches at once.
    /// </summary>
    public void BuyNewContentSucess(EGameVersion aNewContent, bool aDisplayContent)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log("<color=grey>GameManager::BuyNewContentSucess: " + aNewContent + "Display unlock: " + aDisplayContent + "</color>");

        IAPStoreData aStore = MonoSingleton<IglooSaveGameManager>.Instance.DataIAPStore;
        aStore.BuyItem(aNewContent);
        MonoSingleton<IglooSaveGameManager>.Instance.SaveIAPStore();

        if (aDisplayContent == true)
        {
            MonoSingleton<AmplitudeManager>.Instance.ShopItemPurchaseConfirmedFirstParty = true; // External
            string aStoreItemName = MonoSingleton<CarcaStoreDataManager>.Instance.GetStoreItem(aNewContent).TitleKey;
            string aStoreItemNameLocalized = LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, aStoreItemName);

            // The localized message is used as a format string, with the localized item title
            // filling its placeholder.
            string aMsg = string.Format(LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_UI_SHOP_POPUP_EXPANSION_PURCHASED_MESSAGE")
                                      , aStoreItemNameLocalized);
            GenericPopup.Show(aMsg, ELocalizationSection.UI_HUD, GenericPopup.EPopupButtons.Ok, (GenericPopup.EPopupResult result) =>
            {
                if (ApplicationManager.useDebugLog)
                    Debug.Log("ShopScreen::OnBuyNewContentSucess hide sucess popup");
                MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnBuyNewContentSucess, aNewContent);
            });
        }
        else
        {
            MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnBuyNewContentSucess, aNewContent);
        }
    }

    /// <summary>
    /// Mirror of the success path. It shows an error naming the item that contains the expansion,
    /// then dispatches OnBuyNewContentFail after dismissal, or immediately when no popup is wanted.
    /// </summary>
    public void BuyNewContentFail(EGameVersion aNewContent, bool aDisplayContent)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log("ShopScreen::OnBuyNewContentFail");

        if (aDisplayContent == true)
        {
            MonoSingleton<AmplitudeManager>.Instance.ShopItemPurchaseConfirmedFirstParty = false; // External
            string aStoreItemName = MonoSingleton<CarcaStoreDataManager>.Instance.GetStoreItemContainingExpansion(aNewContent).TitleKey;
            string aErrorMsg = LocalizationUtil.LocalizeString(ELocalizationSection.Error_msg, "CARC_ERROR_MAIN_MENU_POPUP_CANNOT_DOWNLOAD_DLC");
            string aMsg = aStoreItemName + aErrorMsg;
            GenericPopup.Show(aMsg, ELocalizationSection.Error_msg, GenericPopup.EPopupButtons.Ok, (GenericPopup.EPopupResult result) =>
            {
                if (ApplicationManager.useDebugLog)
                    Debug.Log("ShopScreen::OnBuyNewContentFail hide error popup");
                MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnBuyNewContentFail, aNewContent);
            });
        }
        else
        {
            MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnBuyNewContentFail, aNewContent);
        }
    }
    
    /// <summary>
    /// Shows the update-required message. The OK button has no extra action.
    /// </summary>
    public void ShowNeedToUpdatePopup()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::ShowNeedToUpdatePopup ");
        GenericPopup.Show(ELocalizationSections.UI_HUD.CARC_UI_ONLINE_UPDATE_VERSION.ToString(), ELocalizationSection.UI_HUD, GenericPopup.EPopupButtons.Ok, (GenericPopup.EPopupResult result) =>
        {
        });
    }

    /// <summary>
    /// Builds the log tag used throughout this class. Examples: " GameID:Local " for a local game,
    /// " GameID:12345 " for online game 12345, or a text naming whichever object was null.
    /// </summary>
    public string GetGameID()
    {
        string aName = " GameID:";
        if (MonoSingleton<GameManager>.Instance != null)
        {
            if (MonoSingleton<GameManager>.Instance.GameInfo != null)
            {
                if (MonoSingleton<GameManager>.Instance.GameInfo.IsOnline)
                {
                    if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence != null)
                    {
                        if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null)
                            aName += MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.game_id.ToString();
                        else
                            aName += "CurrentGameDetails == null";
                    }
                    else
                        aName += "Persistence == null";
                }
                else
                    aName += "Local";
            }
            else
                aName += "GameInfo == null";
        }
        else
            aName += "GameManager == null";

        return aName + " ";
    }

    /// <summary>
    /// Aborts only an online load that has no game instance yet and still has a request pending.
    /// The analytics user id is always set to the text "NULL" on disconnect.
    /// </summary>
    void OnDisconnectedFromServerEvent()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::OnDisconnectedFromServerEvent ");
        if (IsLoadingOnlineGame && Game == null)
        {
            if (m_WaitServerAnswer || m_GameIDNeedUpdate >= 0L)
            {
                AbortResumeOnline();
            }
        }
        Amplitude.Instance.SetaUserId("NULL");
    }

    /// <summary>
    /// Same abort rule as the disconnection handler, for a failed reconnection.
    /// </summary>
    void OnReconnectedToServerError()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::OnReconnectedToServerError ");
        if (IsLoadingOnlineGame && Game == null)
        {
            if (m_WaitServerAnswer || m_GameIDNeedUpdate >= 0L)
            {
                AbortResumeOnline();
            }
        }
    }

    /// <summary>
    /// Only GameServer_ConnectionFailed is handled here, by forwarding it to the reconnection error
    /// handler.
    /// </summary>
    void OnReconnectedToServerAsmodeeError(EErrorAsmodee aError)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::OnReconnectedToServerAsmodeeError ");
        if (aError == EErrorAsmodee.GameServer_ConnectionFailed)
        {
            OnReconnectedToServerError();
        }
    }

    /// <summary>
    /// Outside a match, it tells the server the user is in no game by sending an empty id. It then
    /// sets the analytics user id from the connected player.
    /// </summary>
    void OnUserIsConnected()
    {
        if(Game == null)
            MonoSingleton<AsmodeeManager>.Instance.DowManager.ServerConnection.SwitchedToGameRequest(new long?());

        Amplitude.Instance.SetaUserId(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer.w_w_w_id.ToString());
    }

    /// <summary>
    /// Acts only on OPERATION_FAILED, and only inside a match. It then clears popups and results,
    /// leaves the game and quits to the main menu.
    /// </summary>
    void OnUnknowGame(ErrorRequest aRequest)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::OnUnknowGame " + aRequest.code);
        if (aRequest.code != ErrorCode.OPERATION_FAILED)
            return;

        // Can be happen if a player left an has a default match, if this player join again, can receive OperationFailed error
        if (Game != null)
        {
            MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(new List<EScreen>() { EScreen.GenericPopup, EScreen.ResultScreen });
            MonoSingleton<AsmodeeManager>.Instance.DowManager.QuitLobbyOrGame();
            QuitGame(EScreen.MainMenuScreen);
        }
    }

    /// <summary>
    /// Only NOT_YOUR_TURN codes are handled, by forcing the error recovery in
    /// ProcessErrorDuringMatch.
    /// </summary>
    void OnNotYourTurn(ErrorRequest aRequest)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::OnNotYourTurn " + aRequest.code);
        if (aRequest.code != ErrorCode.NOT_YOUR_TURN)
            return;

        // Need to force a game settings
        ProcessErrorDuringMatch();
    }
    /// <summary>
    /// Only WRONG_STATE codes are handled, through the same recovery.
    /// </summary>
    void OnWrongState(ErrorRequest aRequest)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::OnWrongState " + aRequest.code);
        if (aRequest.code != ErrorCode.WRONG_STATE)
            return;

        // Need to force a game settings
        ProcessErrorDuringMatch();
    }

    /// <summary>
    /// The aborted id is only logged. Any abort event ends whichever match is running.
    /// </summary>
    void OnGameAbortedEvent(long aGameID)
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GetGameID() + " GameManager::OnGameAbortedEvent " + aGameID);
        if (Game != null)
        {
            MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(new List<EScreen>() { EScreen.GenericPopup, EScreen.ResultScreen });
            MonoSingleton<AsmodeeManager>.Instance.DowManager.QuitLobbyOrGame();
            QuitGame(EScreen.MainMenuScreen);
        }
    }
    /// <summary>
    /// Reacts only when the declined invitation belongs to the current game. It takes the last
    /// matching entry in the user's game list. If the lobby screen is up it switches to the refresh
    /// screen, then reopens an invitation popup naming the player who declined.
    /// </summary>
    public void OnDeclineInvite(InvitationAnsweredRequest aInvitationAnsweredRequest)
    {
        StatusReport aGameStatus = null;
        // Check in all game my current privateGame
        if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence != null && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails != null
            && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.CurrentGameDetails.game_id == aInvitationAnsweredRequest.game_id)
        {
            foreach (StatusReport game in MonoSingleton<AsmodeeManager>.Instance.DowManager.CurrentUserAllGameList)
            {
                if (game.game_id == aInvitationAnsweredRequest.game_id)
                {
                    aGameStatus = game;
                }
            }

            // Go to admin screen
            if (MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.MatchmakingLobbyScreen))
            {
                MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(new List<EScreen>() { EScreen.GenericPopup, EScreen.MainMenuScreen, EScreen.RankingPopup, EScreen.InvitePopup });
                MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.RefreshScreen);
            }

            // Display popup again
            if (aGameStatus != null)
            {
                InvitationPopup aPopup = MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.InvitePopup) as InvitationPopup;
                aPopup.SetGameDetails(aGameStatus.configuration, aInvitationAnsweredRequest.invitee.name, aInvitationAnsweredRequest.game_id, aGameStatus.players.Count, true);
            }
        }
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// Uses GUILayout, so it draws only when called during an OnGUI pass. It shows the current turn
    /// count in a 500 by 20 area, 100 pixels right of the screen centre.
    /// </summary>
    void ShowTurn()
    {
        if(Game != null && Game.Board != null && Game.Board.m_TileContainer != null)
        {
            GUILayout.BeginArea(new Rect(Screen.width / 2 + 100, 10, 500, 20));
            int aTurn = ((CarcGameState)MonoSingleton<GameManager>.Instance.GameInfo.GameState).CurrentTurnPlayed;
            GUILayout.Label("Turn: " + aTurn);
            GUILayout.EndArea();
        }
    }

    /// <summary>
    /// Also GUILayout based. For an AI current player whose selected action has ShowInfo set, it
    /// lists that action's scores and, for each fuzzy node, its value and four confidence
    /// components. FuzzyValues and FuzzyConfidenceValues are indexed alongside FuzzyNodes, so they
    /// need at least as many entries.
    /// </summary>
    void WriteDebugInfo()
    {
        AsmodeePlayer aCurrentPlayer = GameInfo.CurrentPlayer;
        if(aCurrentPlayer != null)
        {
            if(aCurrentPlayer.Agent is AIAgent && (aCurrentPlayer.Agent as AIAgent).SelectedAction != null)
            {
                AIPossibleAction aSelectedAction = (aCurrentPlayer.Agent as AIAgent).SelectedAction;
                if (aSelectedAction.m_AiInfo.ShowInfo)
                {
                    AiInfo aInfoAction = aSelectedAction.m_AiInfo;

                    GUILayout.BeginArea(new Rect(Screen.width / 2 + 100, 100, 500, 1000));
                    GUILayout.Label("Final score: " + aInfoAction.FinalScore + " Calculated Confidence: "  + aInfoAction.CompiledConfidence);
                    GUILayout.Label("Action score: " + aInfoAction.PointGain + "Action Lead score: " + aInfoAction.LeadPointGain);
                    GUILayout.Label("Action score: " + aInfoAction.PotentielPointGain + "Action Lead score: " + aInfoAction.LeadPotentielPointGain);
                    for (int i = 0; i < aInfoAction.FuzzyNodes.Count; i++)
                    {
                        GUILayout.Label("\t " + aInfoAction.FuzzyNodes[i] + " value: " + aInfoAction.FuzzyValues[i].x);
                        GUILayout.Label("\t confidence (VU:" + aInfoAction.FuzzyConfidenceValues[i].x +", U:" + aInfoAction.FuzzyConfidenceValues[i].y + ", D:" + aInfoAction.FuzzyConfidenceValues[i].z + ", VD:" + aInfoAction.FuzzyConfidenceValues[i].w + ")");
                        if (aInfoAction.FuzzyNodes[i] == EAIFuzzyNodeType.EvaluateMergeOpponentFeature)
                        {
                            GUILayout.Label("\t Attack origine " + aInfoAction.AttackOrigin + " Taget: " + aInfoAction.AttackTarget);
                        }
                    }
                    GUILayout.EndArea();
                }
            }

        }

    }
}
