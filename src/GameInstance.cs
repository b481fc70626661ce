using System.Collections;
using System.Collections.Generic;
using allalor.screenmanager;
using NodeEditorFramework;
using RentaBex.WelviNor.Allalor.Domain.GameState.Events;
using UnityEngine;

/// <summary>
/// One game in the game scene: the board, the turn flow, the scores and the dragon phase, built
/// from GameManager.GameInfo; it registers itself with GameManager.SetGameInstance.
/// </summary>
[RequireComponent(typeof(MeepleAnimManager))]
public class GameInstance : MonoBehaviour
{
    // Indexed by EAILevel.
    public AiCanvasData[] AICanvasByType;
    [System.NonSerialized]
    public HUDScreen m_ScoreboardScreen;
    // The game scene's camera; it registers itself as GameManager.CamTarget.
    [SerializeField]
    private CameraTarget m_CameraTarget;
    // Indexed by LocalPlayerID % GameManager.MAX_PLAYERS.
    public MaterialPropertyBlock[] m_RegionViewerSingleMaterialPropertyBlocks = new MaterialPropertyBlock[GameManager.MAX_PLAYERS];
    // Keyed by the owners' colours in order.
    public Dictionary<string, MaterialPropertyBlock> m_RegionViewerMultiMaterialPropertyBlocks = new Dictionary<string, MaterialPropertyBlock>();

    public HUDScreen HUD { get; private set; }
    public AICanvas AICanvas { get; set; }
    public Board Board { get; private set; }
    public GameFlow GameFlow { get; private set; }
    public ScoreSystem ScoreSystem { get; private set; }
    public DragonPhaseSystem DragonPhaseSystem { get; private set; }
    public bool GameStarted { get; private set; }
    public bool EndGameSequenceStarted { get; private set; }
    // False while the AI plays actions on board copies, so rules skip their side effects.
    public bool IsMainThread { get; set; } = true;
    public bool RegionViewerActive { get; set; }

    void Start()
    {
        MonoSingleton<GameManager>.Instance.SetGameInstance(this);
        StartCoroutine(StartGame());
    }

    /// <summary>
    /// Builds the game from GameInfo (a resumed local game reads its save first): a new game gets
    /// its version, colours and start event (the deck shuffled, players in seat order) unless the
    /// game state already holds them; then the board, scores, dragon phase, turn flow and HUD, and
    /// the first turn (the logged turns replay from there).
    /// </summary>
    IEnumerator StartGame()
    {
        CarcGameInfo tInfo = MonoSingleton<GameManager>.Instance.GameInfo;
        CarcGameState tState = tInfo.CarcGameState;
        tState.LoadCurrentSaveGame();
        tState.MakeEventVersion();
        tState.StartColorAssignment();
        List<TileData> tTiles = MonoSingleton<TileManager>.Instance.CreateGameTiles(tInfo.GameVersions);
        if (tState.GetStartGameEvent() == null)
        {
            tState.SendStartGame(false);
        }
        StartGameEvent tStart = tState.GetStartGameEvent();
        tState.NextPlayers = new List<int>(tStart.PlayerOrder.Count > 0 ? tStart.PlayerOrder : tStart.PlayerLocalId);

        List<CarcPlayer> tPlayers = new List<CarcPlayer>();
        foreach (int tId in tState.NextPlayers)
        {
            CarcPlayer tPlayer = tInfo.GetCarcPlayer(tId);
            tPlayer.AssignColor();
            tPlayers.Add(tPlayer);
        }

        if (AICanvasByType.Length == 0)
        {
            AICanvasByType = LoadAICanvases();
        }
        ScoreSystem = new ScoreSystem(tPlayers);
        DragonPhaseSystem = new DragonPhaseSystem();
        Board = new Board();
        Board.Init(tTiles, tStart.TileList);
        GameFlow = new GameFlow();

        HUD = new GameObject("HUDScreen").AddComponent<HUDScreen>();
        yield return HUD.Initialize(tPlayers);

        GameStarted = true;
        MonoSingleton<ScreenManager>.Instance.RemoveScreen(EScreen.LoadingScreen);
        GameFlow.StartGame();
    }

    void Update()
    {
        if (GameStarted && GameFlow != null)
        {
            GameFlow.PlayReceivedTurn();
        }
    }

    /// <summary>
    /// The AI graphs of each level: the canvases Resources/AICanvas/Level{level}_{0, 1, ...}.
    /// </summary>
    static AiCanvasData[] LoadAICanvases()
    {
        AiCanvasData[] tCanvases = new AiCanvasData[(int)EAILevel.Expert + 1];
        for (int i = 0; i < tCanvases.Length; i++)
        {
            tCanvases[i] = new AiCanvasData();
            TextAsset tData;
            while ((tData = Resources.Load<TextAsset>("AICanvas/Level" + i + "_" + tCanvases[i].AiCanvas.Count)) != null)
            {
                tCanvases[i].AiCanvas.Add((AICanvas)NodeEditorFramework.IO.JSONImportExport.ImportData(tData.text));
            }
        }
        return tCanvases;
    }

    /// <summary>
    /// A copy of the board for simulation; aFull is false for every given caller (the AI).
    /// </summary>
    public Board GetBoardCopy(bool aFull)
    {
        return Board.CreateCopy();
    }

    /// <summary>
    /// Shows the owners' colours over the fields while the region viewer is on.
    /// </summary>
    public void RefreshRegionViewer(bool aForce)
    {
        foreach (Region tRegion in Board.BoardState.GetAllRootRegions())
        {
            if (tRegion is FieldRegion)
            {
                tRegion.ActivateRegionViewer(RegionViewerActive, aForce);
            }
        }
    }

    public IEnumerator StartAnimMoveMeeples()
    {
        yield break;
    }

    public IEnumerator StartAnimReturnMeeples()
    {
        yield break;
    }

    /// <summary>
    /// The placing takes a frame, so a turn (an AI's too) ends after its agent's own step is over.
    /// </summary>
    public IEnumerator StartAnimPlaceMeeples()
    {
        yield return null;
    }

    /// <summary>
    /// Called by GameFlow once the deck is empty and the open features are scored: the HUD stands
    /// down and the result screen counts the end-of-game points up to the final scores.
    /// </summary>
    public void StartEndGameSequence()
    {
        StartCoroutine(EndGameSequence());
    }

    IEnumerator EndGameSequence()
    {
        EndGameSequenceStarted = true;
        HUD.SetupHUDForEndOfGame();
        ResultScreen tResult = MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.ResultScreen) as ResultScreen;
        yield return tResult.Initialize(OnGameResultDone);
    }

    void OnGameResultDone()
    {
        HUD.StartEndPanel();
    }

    public void SkipGameResult()
    {
        OnGameResultDone();
    }

    /// <summary>
    /// Leaves the game: the HUD, result and tiles go; the scene change follows.
    /// </summary>
    public IEnumerator QuitGame()
    {
        MonoSingleton<ScreenManager>.Instance.RemoveScreen(EScreen.ResultScreen);
        // The HUD goes while the game is there, so it leaves the game info's events; the agents
        // leave the input.
        Destroy(HUD.gameObject);
        foreach (AsmodeePlayer tPlayer in MonoSingleton<GameManager>.Instance.GameInfo.PlayersBySlotIndex.Values)
        {
            ((CarcAgent)tPlayer.Agent).Clean();
        }
        yield return null;
    }
}
