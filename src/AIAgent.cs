/*
 * Plays a computer-controlled Carcassonne turn. On tile placement it lists every legal position,
 * rotation and meeple option on a board copy, scores each option through an AI graph picked at
 * random for its level, and narrows the scored options by score, meeple use, point gain and
 * potential point gain. Later phases replay the chosen AIAction: the tile is set on the board, the
 * meeple step places or takes back what the action names, and confirmation plays meeple animations
 * before advancing. Dragon moves compare precomputed dragon paths at their intersections, ginger
 * placement weighs castle slots against rivals' points, and a debug mode lets clicks cycle through
 * the candidates.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NodeEditorFramework;
using Debug = UnityEngine.Debug;
using allalor.carcassonne.input;

public class AIAgent : CarcAgent
{
    /// <summary>
    /// Seeded once in the constructor from the current millisecond.
    /// </summary>
    private System.Random RandomObj;

    /// <summary>
    /// Options already rated by the AI graph in CalculateNodes. WaitForBestScore selects from this
    /// list, and EnterPlaceTile clears it each turn.
    /// </summary>
    private List<AIPossibleAction> CalculatedActions = new List<AIPossibleAction>();

    public EAILevel AILevel { get; private set; }

    public AIPossibleAction AIAction { get; private set; }

    /// <summary>
    /// Every option listed for the current turn, filled in CalculateNodes before evaluation. It
    /// supplies the fallback when no choice is made, the positions of the debug selection squares
    /// and the actions that clicks cycle through.
    /// </summary>
    private List<AIPossibleAction> AllPossibleActions = new List<AIPossibleAction>();

    /// <summary>
    /// Reset once per evaluation run and started and stopped around each option, so it accumulates
    /// the total evaluation time across all options.
    /// </summary>
    Stopwatch m_ProcessStopwatch;
    /// <summary>
    /// The constructor sets this to 4 on mobile platforms and 8 elsewhere, so the initial 1.0 is
    /// always replaced.
    /// </summary>
    float m_MaxProcessTimeAllowedPerFrame = 1.0f;
    /// <summary>
    /// One cached instance is yielded after every evaluated option, so evaluation takes at least
    /// one frame per option.
    /// </summary>
    WaitForEndOfFrame _WaitendOfFrame = new WaitForEndOfFrame();

    public bool IsAIDebug = false;

    BoardPosition SelectionPosition = null;
    /// <summary>
    /// Option currently shown on the board in debug mode. It starts as the AI's choice and is then
    /// replaced by clicks.
    /// </summary>
    public AIPossibleAction SelectedAction = null;
    /// <summary>
    /// Click throttle: clicks before this time are ignored, and each accepted click pushes it 0.2
    /// seconds ahead.
    /// </summary>
    float m_NextAvailableClickTime = Time.time;
    float m_NextAvailableRotationTime = Time.time;

    /// <summary>
    /// Graph chosen lazily. While it is null, CalculateNodes picks a new one for the current
    /// AILevel.
    /// </summary>
    private AICanvas AICanvas = null;

    /// <summary>
    /// Index into the actions at the clicked position. It is not reset between positions, so
    /// clicking a new square continues from the old index modulo the new count.
    /// </summary>
    private int CurrentActionIndex = 0;

    Dictionary<int, float> PointByPathId = new Dictionary<int, float>();

    public AIAgent( EAILevel aAILevel ) : base(EPlayerType.AI)
    {
        this.AILevel = aAILevel;
        // DateTime.Now.Millisecond lies between 0 and 999, so at most a thousand distinct seeds
        // are possible.
        this.RandomObj = new System.Random( DateTime.Now.Millisecond );

        if (Application.isMobilePlatform)
        {
            m_MaxProcessTimeAllowedPerFrame = 4.0f;
        }
        else
        {
            m_MaxProcessTimeAllowedPerFrame = 8.0f;
        }
        m_ProcessStopwatch = new Stopwatch();
    }


    /// <summary>
    /// Clearing AICanvas makes the next CalculateNodes call InitAiCanvas, so a graph matching the
    /// new level is picked on the next turn.
    /// </summary>
    public void SwitchAILevel(EAILevel aLevel)
    {
        AILevel = aLevel;
        AICanvas = null;
    }

    /// <summary>
    /// Clears the previous turn's results, then starts the decision coroutine. Unity runs a newly
    /// started coroutine up to its first yield at once, so the thinking HUD and the full move
    /// enumeration happen before base.EnterPlaceTile runs.
    /// </summary>
    public override void EnterPlaceTile()
    {
        AIAction = null;
        if (CalculatedActions != null)
            CalculatedActions.Clear();
        if (AllPossibleActions != null)
            AllPossibleActions.Clear();

        GameManager.Instance.StartCoroutine(WaitForActionCoroutine());
        base.EnterPlaceTile();
    }

    /// <summary>
    /// Covers the whole decision for one tile: enumerate, evaluate, select, then wait out a pause
    /// and any debug hold before placing. The order is fixed because selection reads
    /// CalculatedActions, which evaluation fills.
    /// </summary>
    IEnumerator WaitForActionCoroutine()
    {
        GameManager.Instance.Game.HUD.EnableAnimThinkingAI(m_Player);

        List<AIPossibleAction> possibleActions = GetAIPossibleActions();

        yield return CalculateNodes(possibleActions);

        yield return GameManager.Instance.StartCoroutine(WaitForBestScore());
        GameManager.Instance.Game.HUD.DisableAnimThinking();

        yield return null;
        while (GameManager.Instance.GamePaused)
        {
            yield return null;
        }
        // WaitForBestScore can end with no choice, for instance when every tied point gain is
        // negative. The first enumerated option is then used, and that option places no meeple.
        if (AIAction == null)
        {
            AIAction = AllPossibleActions[0];
        }

        WriteDebugInfo();

        // Debug hold: the AI's choice is previewed as a placed tile, each distinct candidate
        // position gets a selection square, and clicks on those squares cycle the preview until
        // WaitAI turns false.
        if (GameManager.Instance.GameInfo.IsAiWaitDebug)
        {
            InputManager.Instance.DetachListener(EInputSelectionOrder.TilePlacement, ESelectionTriggerType.OnUp, OnSelectionClick);
            InputManager.Instance.AttachListener(EInputSelectionOrder.TilePlacement, ESelectionTriggerType.OnUp, OnSelectionClick);

            Board aBoard = GameManager.Instance.Game.Board;

            //Manage Debug AI
            SelectedAction = AIAction;
            GameManager.Instance.Game.Board.TryToPlaceTile(SelectedAction.Position, SelectedAction.Rotation, OnTilePlaced);
            foreach (AIPossibleAction action in AllPossibleActions)
            {
                if (!aBoard.IsSelectioSquareExist(action.Position))
                {
                    aBoard.AddSelectionObj(action.Position);
                }
            }
            //End Debug AI
        }
        while (GameManager.Instance.GameInfo.WaitAI)
        {
            yield return null;
        }

        // Re-arms the hold for the next turn only while debug waiting is on; outside debug mode
        // WaitAI becomes false.
        GameManager.Instance.GameInfo.WaitAI = GameManager.Instance.GameInfo.IsAiWaitDebug;

        // ReturnCurrentMeeple runs before PlaceTile, including when a debug click preview placed a
        // meeple through OnTilePlaced. PlaceTile uses AIAction, not SelectedAction.
        ReturnCurrentMeeple();
        PlaceTile();

        // After placement the debug squares are pooled and the click handler is removed, so later
        // clicks no longer change the preview.
        GameManager.Instance.Game.Board.ReturnAllSelectionObjsToPool();
        InputManager.Instance.DetachListener(EInputSelectionOrder.TilePlacement, ESelectionTriggerType.OnUp, OnSelectionClick);

    }

    /// <summary>
    /// Narrows CalculatedActions in stages and stops at the first stage that leaves exactly one
    /// option: highest graph score, then options with no meeple, then highest point gain, and
    /// finally highest potential point gain. It is a coroutine only so the caller can yield on it,
    /// and it waits one frame only in the last stage.
    /// </summary>
    IEnumerator WaitForBestScore()
    {

        //Get All Actions With Max Score
        List<AIPossibleAction> bestScoreActions = FindBestScoreActions(CalculatedActions);

        if (bestScoreActions.Count == 1) // if we have better or equal score with another action => select it directly (potentially, AI made score for free)
        {
            AIAction = bestScoreActions[0];
            yield break;
        }

        // Among options tied on the top score, a single option that places no meeple wins outright
        // over the meeple options.
        List<AIPossibleAction> bestActionsNoMeeple = bestScoreActions.FindAll((AIPossibleAction tAction) => { return tAction.MeepleData == null; });
        if (bestActionsNoMeeple.Count == 1) // if we can't place meeple, select action without placing meeple
        {
            AIAction = bestActionsNoMeeple[0];
            yield break;
        }

        List<AIPossibleAction> bestPointGainActions;
        // With no meeple-free option left, every candidate here has MeepleData set, so reading
        // MeepleType cannot hit null. BigFollower options are dropped unless they are all that
        // remain. When two or more meeple-free options exist, only those compete on point gain.
        if (bestActionsNoMeeple.Count == 0)
        {
            List<AIPossibleAction> bestActionsWitihoutBigFollower = bestScoreActions.FindAll((AIPossibleAction tAction) => { return tAction.MeepleData.MeepleType != EMeepleType.BigFollower; });
            if (bestActionsWitihoutBigFollower.Count != 0)
            {
                bestPointGainActions = FindBestPointGainActions(bestActionsWitihoutBigFollower);
            }
            else
            {
                bestPointGainActions = FindBestPointGainActions(bestScoreActions);
            }
        }
        else
        {
            bestPointGainActions = FindBestPointGainActions(bestActionsNoMeeple);
        }
        if (bestPointGainActions.Count == 1)
        {
            AIAction = bestPointGainActions[0];
            yield break;
        }

        // Several options still tie on point gain. The first one with the highest
        // PotentielPointGain wins, so the order left by Shuffle decides between exact ties.
        AIAction = FindBestPotentialPointGainActions(bestPointGainActions);
        yield return null;

    }

    /// <summary>
    /// Keeps every option that shares the highest GetScore. The list's first entry is the running
    /// best: a lower score is skipped, and a higher one clears the list before it is added. An
    /// option scoring exactly float.MinValue is kept only if it places no meeple. Example: scores
    /// 3, 5, 5, 2 return the two options scoring 5.
    /// </summary>
    static List<AIPossibleAction> FindBestScoreActions(List<AIPossibleAction> aAIActions)
    {
        List<AIPossibleAction> BestAIPossibleActions = new List<AIPossibleAction>();
        foreach (AIPossibleAction tAction in aAIActions)
        {
            float tScore = tAction.GetScore();

            if (BestAIPossibleActions.Count > 0)
            {
                if (tScore < BestAIPossibleActions[0].GetScore())
                {
                    continue;
                }
                else if (tScore > BestAIPossibleActions[0].GetScore())
                {
                    BestAIPossibleActions.Clear();
                }
            }

            if (tScore > float.MinValue || tAction.MeepleData == null)
            {
                BestAIPossibleActions.Add(tAction);
            }
        }
        return BestAIPossibleActions;
    }
    
    /// <summary>
    /// Returns all options tied on the highest PointGain, counting only gains of zero or more,
    /// because the threshold starts at 0. A higher gain clears the list and raises the threshold,
    /// and an equal gain is appended. Examples: gains 0, 2, 2, -1 give the two 2s; gains 0, -1 give
    /// the 0; all-negative gains give an empty list.
    /// </summary>
    static List<AIPossibleAction> FindBestPointGainActions(List<AIPossibleAction> aAIActions)
    {
        float tMinPointGain = 0;

        //Shuffle List
        aAIActions.Shuffle();

        List<AIPossibleAction> BestPointGainActionList = new List<AIPossibleAction>();

        foreach (AIPossibleAction action in aAIActions)
        {
            if (action.m_AiInfo.PointGain > tMinPointGain)
            {
                BestPointGainActionList.Clear();
                BestPointGainActionList.Add(action);
                tMinPointGain = action.m_AiInfo.PointGain;
            }
            else if (action.m_AiInfo.PointGain >= tMinPointGain)
            {
                BestPointGainActionList.Add(action);
            }
        }
        return BestPointGainActionList;
    }
    /// <summary>
    /// Returns the first option with the strictly highest PotentielPointGain, or null for an empty
    /// list. Later options with an equal value do not replace it.
    /// </summary>
    static AIPossibleAction FindBestPotentialPointGainActions(List<AIPossibleAction> aAIActions)
    {

        float tMinPointGain = float.MinValue;
        AIPossibleAction tBestAction = null;

        foreach (AIPossibleAction action in aAIActions)
        {
            if (action.m_AiInfo.PotentielPointGain > tMinPointGain)
            {
                tBestAction = action;
                tMinPointGain = action.m_AiInfo.PotentielPointGain;
            }
        }
        return tBestAction;
    }

    /// <summary>
    /// Identical to SwitchAILevel; the cleared canvas forces a new graph pick for the new level.
    /// </summary>
    public void SetAILevel(EAILevel aAILevel)
    {
        AILevel = aAILevel;
        AICanvas = null;
    }

    private void WriteDebugInfo()
    {
    }

    /// <summary>
    /// Hands the chosen position and rotation to the board with StepDone as the callback, so the
    /// state machine advances once the board has placed the tile. If no action is set, it logs an
    /// error, takes the first freshly enumerated option and calls itself again with that option.
    /// </summary>
    private void PlaceTile()
    {
        if (AIAction != null)
        {
            GameManager.Instance.Game.Board.SetCurrentTilePos(AIAction.Position, AIAction.Rotation, StepDone);
        }
        else
        {
            Debug.LogError("AIAction ==  null");
            AIAction = GetAIPossibleActions()[0];
            PlaceTile();
        }
    }

    public override void Clean()
    {

    }


    /// <summary>
    /// The rotation is already part of AIAction and PlaceTile applied it, so this phase completes
    /// at once.
    /// </summary>
    public override void EnterRotateTile()
    {
        base.EnterRotateTile();
        StepDone();
    }


    /// <summary>
    /// Replays the meeple part of AIAction. With a slot, it takes back that meeple when
    /// RemoveMeeple is set, and otherwise places it, remembering an Abbot's slot in
    /// m_MeepleSlotWithAbbot for a later take-back. Without a slot, RemoveMeeple means taking back
    /// the remembered Abbot, after which that memory is cleared. StepDone is called on every path,
    /// including when there is no action.
    /// </summary>
    public override void EnterPlaceMeeple()
    {
        base.EnterPlaceMeeple();
        if (AIAction != null)
        {
            if (AIAction.MeepleSlot != null)
            {
                if (AIAction.RemoveMeeple)
                {
                    TakeBackMeeple(GameManager.Instance.Game.Board, AIAction.MeepleData.MeepleType, AIAction.MeepleSlot);
                }
                else
                {
                    PlaceMeeple(AIAction.MeepleSlot, AIAction.MeepleData.MeepleType);

                    //Manage Abbot to Take Back
                    if (AIAction.MeepleData.MeepleType == EMeepleType.Abbot)
                    {
                        m_MeepleSlotWithAbbot = GameManager.Instance.Game.Board.m_LastMeepleSlotPlaced;
                    }
                }
            }
            else
            {
                if (AIAction.RemoveMeeple && m_MeepleSlotWithAbbot != null)
                {
                    TakeBackMeeple(GameManager.Instance.Game.Board, EMeepleType.Abbot, m_MeepleSlotWithAbbot);
                    m_MeepleSlotWithAbbot = null;
                }
            }
            StepDone();
        }
        else
        {
            StepDone();
        }

    }

    /// <summary>
    /// Decides whether the remembered Abbot should come back. It returns true when no meeple is
    /// being placed, and otherwise only when AIAction's score is below AbbotTakeBackThreshold. It
    /// returns false when no Abbot is remembered. With an Abbot remembered and a placement attempt,
    /// AIAction must be set.
    /// </summary>
    public bool CheckIfTakeBackAbbot(bool aIsTryingToPlaceMeeple)
    {
        bool tIsTakeBack = false;
        if (m_MeepleSlotWithAbbot != null)
        {
            if (aIsTryingToPlaceMeeple)
            {
                if (AIAction.GetScore() < AbbotTakeBackThreshold())
                {
                    tIsTakeBack = true;
                }
            }
            else
            {
                tIsTakeBack = true;
            }
        }
        return tIsTakeBack;
    }

    /// <summary>
    /// Measures how far the Abbot's abbey region has grown: TILES_TO_CLOSE minus the tiles still
    /// needed, so a region needing 3 more tiles gives TILES_TO_CLOSE - 3. If the region can no
    /// longer be found, the remembered slot is dropped and 0 is returned. m_MeepleSlotWithAbbot
    /// must be non-null on entry.
    /// </summary>
    public int AbbotTakeBackThreshold()
    {
        Region abbotRegion = Tile.FindRegionWithAbbot(GameManager.Instance.Game.Board, m_MeepleSlotWithAbbot.TileDataRef);
        int tNumberTile = 0;
        if (abbotRegion != null)
        {
            tNumberTile = abbotRegion.NumberTilesNeededToClose();
        }
        else
        {
            m_MeepleSlotWithAbbot = null;
            return 0;
        }
        return AbbeyRegion.TILES_TO_CLOSE - tNumberTile;
    }

    /// <summary>
    /// Starts the confirmation coroutine after the base state entry. The state advances only when
    /// that coroutine calls StepDone.
    /// </summary>
    public override void EnterConfirmTurn()
    {
        if (ApplicationManager.useDebugLog) Debug.Log(Time.frameCount + GameManager.Instance.GetGameID() + "TILE_MISPLACED_BUG AIAgent::EnterConfirmTurn");
        base.EnterConfirmTurn();
        GameManager.Instance.StartCoroutine(ConfirmTurnState());

    }

    /// <summary>
    /// Meeple moves, returns and placements animate one after another, each awaited before the
    /// next. The tile is confirmed and the step completed only after all three.
    /// </summary>
    IEnumerator ConfirmTurnState()
    {
        yield return GameManager.Instance.Game.StartAnimMoveMeeples();
        yield return GameManager.Instance.Game.StartAnimReturnMeeples();
        yield return GameManager.Instance.Game.StartAnimPlaceMeeples();
        ConfirmTilePlacement();
        StepDone();
    }

    /// <summary>
    /// Returns the tiles from aTilesToTest that can connect to the region. The region is first
    /// swapped for the board state's instance with the same GUID, so a region taken from a copy is
    /// tested as the board now holds it; an unknown GUID keeps the given region. A mergeable region
    /// with a parent is resolved by recursing on that parent, so the test runs on the root.
    /// aSpecificPositions, when given, is passed through to Board.CanTileConnectToRegion.
    /// </summary>
    public static List<TileData> GetTilesAbleToContinueRegion( Board aBoard, Region aRegion, List<TileData> aTilesToTest, List<BoardPosition> aSpecificPositions = null)
    {
        List<TileData> canBePlayedTiles = new List<TileData>();
        Region realRegion = aBoard.BoardState.GetRegion(aRegion.GUID);
        if(realRegion != null)
        {
            aRegion = realRegion;
        }
        if (aRegion is MergeableRegion && (( MergeableRegion )aRegion).ParentRegion != null)
        {
            canBePlayedTiles = GetTilesAbleToContinueRegion(aBoard, ((MergeableRegion)aRegion).ParentRegion, aTilesToTest, aSpecificPositions);
        }
        else
        {
            for (int i = 0; i < aTilesToTest.Count; i++)
            {
                if (Board.CanTileConnectToRegion(aTilesToTest[i], aBoard, aRegion, aSpecificPositions))
                {
                    canBePlayedTiles.Add(aTilesToTest[i]);
                }
            }
        }
        return canBePlayedTiles;
    }

    /// <summary>
    /// The graph is picked once at random among those for this level and then kept until the level
    /// changes, since CalculateNodes only calls this when none is set.
    /// </summary>
    public void InitAiCanvas()
    {
        if (GameManager.Instance.Game == null)
        {
            return;
        }

        // The integer value of AILevel indexes AICanvasByType directly, so that table must be
        // ordered like the enum.
        int tAICanvasType = (int)AILevel;
        AiCanvasData tCanvasData = GameManager.Instance.Game.AICanvasByType[tAICanvasType];

        //Select a random graph in a list of graph 
        int listIndex = tCanvasData.AiCanvas.Count;
        // UnityEngine.Random.Range with int arguments excludes the upper bound, so any graph in
        // the list can be picked but never an index one past its end.
        this.AICanvas = tCanvasData.AiCanvas[UnityEngine.Random.Range(0, listIndex)];
    }
    /// <summary>
    /// Rates every option through the AI graph while IsMainThread is false. The graph is bound to
    /// this agent and prepared once. Each option is then evaluated on its own fresh board copy, so
    /// changes made while rating one option cannot carry into the next, and the results accumulate
    /// in CalculatedActions.
    /// </summary>
    IEnumerator CalculateNodes(List<AIPossibleAction> aPossibleActions)
    {
        GameManager.Instance.Game.IsMainThread = false;
        if (AICanvas == null)
        {
            InitAiCanvas();
        }

        AICanvas AIDecisionGraphProxy = AICanvas;
        GameManager.Instance.Game.AICanvas = AIDecisionGraphProxy;
        AIDecisionGraphProxy.SetUpAgent(this);
        AIDecisionGraphProxy.SetNodeAIReferences();

        yield return GameManager.Instance.StartCoroutine(AIDecisionGraphProxy.PrepareBeforeEvaluateAIPhase());
        // AllPossibleActions is filled here, after preparation rather than during enumeration, and
        // the fallback in WaitForActionCoroutine reads it.
        AllPossibleActions.AddRange(aPossibleActions);

        m_ProcessStopwatch.Reset();
        for (int i=0; i< aPossibleActions.Count; i++) //For Each Possible Action, calculate the rating
        {
            m_ProcessStopwatch.Start();
            //Create one board copy per possible action
            Board boardCopy = GameManager.Instance.Game.GetBoardCopy(false);
            // Logs an error if the copy is not deep or its BoardState is not marked as a copy. The
            // option is evaluated either way.
            if (ApplicationManager.useDebugLog)
            {
                if(!boardCopy.IsDeepCopy)
                {
                    Debug.LogError("AIAgent::CalculateNodes create board copy but is not a copy");
                }
                else if(!boardCopy.BoardState.IsCopy)
                {
                    Debug.LogError("AICanvas:: EvaluateAIGraph AI works with real BoardState");
                }
            }
            yield return AIDecisionGraphProxy.EvaluateAIGraph(boardCopy, aPossibleActions[i], this);

            CalculatedActions.Add(aPossibleActions[i]);
            m_ProcessStopwatch.Stop();
            yield return _WaitendOfFrame;

        }

        GameManager.Instance.Game.IsMainThread = true;
    }

    /// <summary>
    /// Lists every option for the current tile on one board copy. For each available connection and
    /// each of its rotations, the tile copy is placed hypothetically and options are added in this
    /// order: no meeple; an Abbot take-back under MaskFlag.CHATEAUX; Princess take-backs and Fairy
    /// moves under MaskFlag.FAIRYDRAGON; then, if meeples remain, ordinary meeples, Pig and
    /// Builder. The tile is lifted after each rotation and removed from the copy after each
    /// connection.
    /// </summary>
    private List<AIPossibleAction> GetAIPossibleActions()
    {
        List<AIPossibleAction> tPossibleMoveList = new List<AIPossibleAction>();

        Board aBoard = GameManager.Instance.Game.Board;
        MaskFlag tGameVersions = GameManager.Instance.GameInfo.GameVersions;

        // These updates run on the live board before the copy is taken. The available connections
        // below are read from the copy.
        aBoard.UpdateAllTilePositionPossibilities(false);
        aBoard.UpdateChanceToBlockPosition();
        // One tile copy is reused for every candidate. Each AIPossibleAction is built from the
        // connection's position and rotation entry rather than from the copy's own fields.
        TileData tTileCopy = aBoard.CurrentTile.m_TileData.CreateCopy();
        BoardPosition aPosition = tTileCopy.Position;
        Board aBoardCopy = GameManager.Instance.Game.GetBoardCopy(false);
        CarcPlayer currentPlayer = Player as CarcPlayer;

        if (ApplicationManager.useDebugLog)
        {
            if (!aBoardCopy.IsDeepCopy)
            {
                Debug.LogError("AIAgent::GetAIPossibleActions create board copy but is not a copy");
            }
            else if(!aBoardCopy.BoardState.IsCopy)
            {
                Debug.LogError("AICanvas:: GetAIPossibleActions AI works with real BoardState");
            }
        }

        List<TileConnection> connections = aBoardCopy.GetNextTileAvailableConnections();
        for (int i = 0; i < connections.Count; ++i)
        {
            TileConnection connection = connections[i];
            for (int j = 0; j < connection.m_Rotation.Count; ++j)
            {
                tTileCopy.Rotation = connection.m_Rotation[j];
                aBoardCopy.HypotheticalSetCurrentTilePos(tTileCopy, connection.m_Pos);

                Tile.PlaceTile(tTileCopy, aBoardCopy);

                tPossibleMoveList.Add(new AIPossibleAction(tTileCopy.m_Key, connection.m_Pos, connection.m_Rotation[j], null, null));

                //If has Abbot
                if (tGameVersions.HasFlag(MaskFlag.CHATEAUX) && !currentPlayer.HasMeepleTypeAvailable(EMeepleType.Abbot))
                {
                    // When no Abbot is in hand, this extra option has no slot and has RemoveMeeple
                    // set, which EnterPlaceMeeple turns into taking back the remembered Abbot.
                    tPossibleMoveList.Add(new AIPossibleAction(tTileCopy.m_Key, connection.m_Pos, connection.m_Rotation[j], null, null, true));
                }

                //If has Princess
                if (tGameVersions.HasFlag(MaskFlag.FAIRYDRAGON))
                {
                    // Adds one take-back option per meeple the Princess could remove for this
                    // placement, then one Fairy option per free fairy slot of this player.
                    List<MeepleData> tPossibleMeeples = aBoardCopy.GetPrincessTakeBackMeeples(tTileCopy);
                    foreach (MeepleData meep in tPossibleMeeples)
                    {
                        tPossibleMoveList.Add(new AIPossibleAction(tTileCopy.m_Key, connection.m_Pos, connection.m_Rotation[j], meep.MeepleSlot, meep, true));
                    }

                    List<MeepleSlot> tMayorMeepleSlots = aBoardCopy.GetFreeFairyMeepleSlots(currentPlayer);
                    foreach (MeepleSlot meepSlot in tMayorMeepleSlots)
                    {
                        tPossibleMoveList.Add(new AIPossibleAction(tTileCopy.m_Key, connection.m_Pos, connection.m_Rotation[j], meepSlot, new MeepleData(currentPlayer, EMeepleType.Fairy, null), false));
                    }
                }

                // Ordinary, Pig and Builder placements need at least one meeple left; the Abbot
                // and fairy options above do not check this.
                if (currentPlayer.MeepleCountLeft != 0)
                {
                    List<MeepleSlot> tMonasteryMeepleSlots = new List<MeepleSlot>();
                    List<MeepleSlot> tSquareMeepleSlots = new List<MeepleSlot>();
                    // A Portal tile also allows placement on earlier tiles. Free slots of every
                    // played tile are grouped by root region, and one randomly chosen slot per
                    // region is added, so each region is offered once.
                    bool tIsPortal = tTileCopy.SpecialTileType == ETileSpecialType.Portal;
                    //Get other available slots if is portal
                    List<MeepleSlot> allMeepleSlots = new List<MeepleSlot>(Tile.GetFreeMeepleSlot(tTileCopy, aBoardCopy, ref tMonasteryMeepleSlots, ref tSquareMeepleSlots, false));
                    if (tIsPortal)
                    {
                        Dictionary<Region, List<MeepleSlot>> tAllRegionsConnectedSlotsLookUp = new Dictionary<Region, List<MeepleSlot>>();
                        foreach (int playedTileID in aBoardCopy.PlayedTiles)
                        {
                            List<MeepleSlot> allTileMeepleSlots = Tile.GetFreeMeepleSlot(aBoardCopy.GetTileDataByID(playedTileID), aBoardCopy, ref tMonasteryMeepleSlots, ref tSquareMeepleSlots, true);
                            foreach (MeepleSlot tSlot in allTileMeepleSlots)
                            {
                                Region tRegion = aBoardCopy.BoardState.GetRootRegionByMeepleSlot(tSlot);
                                if (tRegion == null)
                                {
                                    continue;
                                }
                                if (!tAllRegionsConnectedSlotsLookUp.ContainsKey(tRegion))
                                {
                                    tAllRegionsConnectedSlotsLookUp.Add(tRegion, new List<MeepleSlot>());
                                }
                                tAllRegionsConnectedSlotsLookUp[tRegion].Add(tSlot);

                            }
                        }

                        foreach (Region region in tAllRegionsConnectedSlotsLookUp.Keys)
                        {
                            allMeepleSlots.AddUnique(tAllRegionsConnectedSlotsLookUp[region].Random());
                        }
                    }

                    //Slots for Tiles that matches meeple
                    foreach (MeepleSlot aSlot in allMeepleSlots)
                    {

                        List<EMeepleType> tEMeepleLists = currentPlayer.CanPlayOnSpecificMeepleSlot(aSlot.MeepleType);
                        if (tEMeepleLists.Count > 0)
                        {
                            foreach (EMeepleType aMeepleType in tEMeepleLists)
                            {
                                // Pig, Builder and Fairy are left out here because their options
                                // come from their own slot lists in the blocks above and below.
                                // Every other type the player can put on the slot becomes one
                                // option.
                                if (aMeepleType != EMeepleType.Pig && aMeepleType != EMeepleType.Builder && aMeepleType != EMeepleType.Fairy)
                                {
                                    tPossibleMoveList.Add(new AIPossibleAction(tTileCopy.m_Key, connection.m_Pos, connection.m_Rotation[j], aSlot, new MeepleData(currentPlayer, aMeepleType, null), false));
                                }
                            }
                        }

                    }

                    //If has pig
                    if (currentPlayer.HasMeepleTypeAvailable(EMeepleType.Pig))
                    {
                        foreach (MeepleSlot meepSlot in tMonasteryMeepleSlots)
                        {
                            tPossibleMoveList.Add(new AIPossibleAction(tTileCopy.m_Key, connection.m_Pos, connection.m_Rotation[j], meepSlot, new MeepleData(currentPlayer, EMeepleType.Pig, null), false));
                        }
                    }

                    //If has builder 
                    if (currentPlayer.HasMeepleTypeAvailable(EMeepleType.Builder))
                    {
                        foreach (MeepleSlot meepSlot in tSquareMeepleSlots)
                        {
                            tPossibleMoveList.Add(new AIPossibleAction(tTileCopy.m_Key, connection.m_Pos, connection.m_Rotation[j], meepSlot, new MeepleData(currentPlayer, EMeepleType.Builder, null), false));
                        }
                    }
                }
                // Lifting the tile after each rotation lets the next rotation be tried on the same
                // copy. RemoveTileFromBoard then clears the position once all rotations of a
                // connection are done.
                Tile.RemoveTile(tTileCopy, aBoardCopy);
            }
            aBoardCopy.RemoveTileFromBoard(tTileCopy);
        }
        if (ApplicationManager.useDebugLog) Debug.Log("GetAIPossibleActions: " + tPossibleMoveList.Count + " " + AILevel);

        return tPossibleMoveList;
    }

    /// <summary>
    /// Click handler for debug mode. It ignores clicks within 0.2 seconds of the last accepted one,
    /// clicks over GUI, clicks that hit nothing and clicks made while the current tile is still
    /// dropping. The first hit with a target object decides the SelectionSquare. Each click then
    /// advances to the next action at that position, for example wrapping from index 2 to 0 with 3
    /// actions, returns the old preview's meeple and shows the new option.
    /// </summary>
    void OnSelectionClick(TouchInfo aTouch)
    {
        if (Time.time < m_NextAvailableClickTime)
            return;
        m_NextAvailableClickTime = Time.time + 0.2f;

        if (aTouch.m_IsOverGUI)
            return;

        if (aTouch.ClickDetectorObjects.Count == 0)
            return;

        if (GameManager.Instance.Game.Board.CurrentTile != null && GameManager.Instance.Game.Board.CurrentTile.m_IsDropingToGround)
            return;


        SelectionSquare selectionObj = null;

        for (int i = 0; i < aTouch.ClickDetectorObjects.Count; i++)
        {
            if (aTouch.ClickDetectorObjects[i].TargetObject != null)
            {
                selectionObj = aTouch.ClickDetectorObjects[i].TargetObject.GetComponent<SelectionSquare>();
                break;
            }
        }

        if (selectionObj == null)
            return;

        SelectionPosition = selectionObj.Position;
        // The modulo below needs at least one action at the position. Squares are only added for
        // positions taken from AllPossibleActions.
        List<AIPossibleAction> ActionAtPos = GetAllActionAtPosistion(SelectionPosition);

        m_NextAvailableRotationTime = Time.time + 0.3f;

        //Check change rotation
        CurrentActionIndex = (CurrentActionIndex + 1) % ActionAtPos.Count;

        if (SelectedAction != null)
        {
            SelectedAction.m_AiInfo.ShowInfo = false;
            ReturnCurrentMeeple();
        }

        SelectedAction = ActionAtPos[CurrentActionIndex];

        GameManager.Instance.Game.Board.TryToPlaceTile(SelectedAction.Position, SelectedAction.Rotation, OnTilePlaced);
        if (SoundManager.IsInstantiated)
            SoundManager.Instance.PlaySound(ESFXs.Click);

        // The rotation helper appears only when the square has more than one option to cycle
        // through.
        if (ActionAtPos.Count > 1)
        {
            GameManager.Instance.Game.Board.ShowRotationObj(true);
        }
    }

    /// <summary>
    /// Callback of TryToPlaceTile: once the preview tile is down, the option's meeple is placed on
    /// its slot, if it has one, and its AI info is marked for display.
    /// </summary>
    void OnTilePlaced()
    {

        if (SelectedAction != null)
        {
            if (SelectedAction.MeepleSlot != null)
            {
                PlaceMeeple(SelectedAction.MeepleSlot, SelectedAction.MeepleData.MeepleType);
            }
            SelectedAction.m_AiInfo.ShowInfo = true;
        }
    }


    /// <summary>
    /// Compares positions with == and returns the options in enumeration order, which sets the
    /// cycling order in OnSelectionClick.
    /// </summary>
    List<AIPossibleAction> GetAllActionAtPosistion(BoardPosition pos)
    {
        List<AIPossibleAction> tActions = new List<AIPossibleAction>();
        foreach (AIPossibleAction tAction in AllPossibleActions)
        {
            if ((tAction.Position == pos))
            {
                tActions.Add(tAction);
            }
        }

        return tActions;
    }

    //Dragon All Behaviours

    public override void EnterMoveDragon()
    {
        // With several possible moves, GetBestIntersectionPath picks a stored path starting from
        // an empty evaluated list. The dragon then goes to that path's position at index
        // m_DragonPath.Count, the step right after those already taken; after 3 positions it takes
        // index 3. A single move is used directly, and at least one move must exist.
        PointByPathId.Clear();
        base.EnterMoveDragon();
        var aBoard = GameManager.Instance.Game.Board;
        List<BoardPosition> tDragonAvailableMoves = aBoard.GetAvailableDragonMoves();
        if (tDragonAvailableMoves.Count > 1)
        {
            int tPathIndex = GetBestIntersectionPath(aBoard, aBoard.m_DragonPath, new List<KeyValuePair<int, int>>(1000)).Key;
            MoveDragon(aBoard.m_AllDragonPaths[tPathIndex].m_CalculatedPath[aBoard.m_DragonPath.Count]);
        }
        else
        {
            MoveDragon(tDragonAvailableMoves[0]);
        }
    }

    /// <summary>
    /// Coroutine form of GetBestIntersectionPath with the same selection rules. Each sub-search
    /// runs through CoroutineWithData and its m_Resutl is read back, and the best pair is yielded
    /// as the final value.
    /// </summary>
    public IEnumerator GetBestPath(Board aBoard, List<BoardPosition> currentPath, List<KeyValuePair<int, int>> EvaluatedPath, int profondeur = 0, int FirstPlayer = -1)
    {
        KeyValuePair<int, int> BestPathId = new KeyValuePair<int, int>(-1, 0);
        List<KeyValuePair<int, int>> ItemToRemove = new List<KeyValuePair<int, int>>();
        Dictionary<int, float> intersectionsValues = new Dictionary<int, float>();
        List<int> allAvalablePathId = GetAvalableDragonPath(aBoard, currentPath, aBoard.m_AllDragonPaths);

        if (allAvalablePathId.Count == 1)
        {
            BestPathId = new KeyValuePair<int, int>(allAvalablePathId[0], profondeur);
            EvaluatedPath.AddUnique(BestPathId);
        }
        else if (allAvalablePathId.Count > 0)
        {
            float tMayorScore = float.MinValue;
            DragonPath tDragonPath = aBoard.m_AllDragonPaths[allAvalablePathId[0]];
            List<int> allPathsIntersections = tDragonPath.m_IntersectionByIndex.Keys.ToList();

            foreach (int pathPointIntersectionsIndex in allPathsIntersections)
            {
                if (pathPointIntersectionsIndex < currentPath.Count - 1)
                {
                    continue;
                }

                foreach (int pathid in allAvalablePathId)
                {
                    if (EvaluatedPath.Where(x => x.Key == pathid).Count() > 0)
                    {
                        continue;
                    }
                    if (BestPathId.Key == pathid)
                    {
                        continue;
                    }
                    tDragonPath = aBoard.m_AllDragonPaths[pathid];

                    if (tDragonPath.m_CalculatedPath.Count < pathPointIntersectionsIndex + 2)
                    {
                        continue;
                    }
                    List<BoardPosition> aSinglePath = new List<BoardPosition>();
                    aSinglePath.AddRange(tDragonPath.m_CalculatedPath.GetRange(0, pathPointIntersectionsIndex + 2));
                    CoroutineWithData coroutineWithData = new CoroutineWithData(GameManager.Instance, GetBestPath(aBoard, aSinglePath, EvaluatedPath, pathPointIntersectionsIndex, FirstPlayer));

                    KeyValuePair<int, int> SinglePathId = ((KeyValuePair<int, int>)coroutineWithData.m_Resutl);

                    if (SinglePathId.Key == -1)
                    {
                        continue;
                    }

                    if (BestPathId.Key != -1 && LastConnectedPath(aBoard, SinglePathId.Key, BestPathId.Key) < pathPointIntersectionsIndex)
                    {
                        continue;
                    }

                    CarcPlayer currentPlayer = PlayerDragonTurn(pathPointIntersectionsIndex, FirstPlayer);

                    float SinglePathScore = EvaluatePathScore(aBoard.m_AllDragonPaths[SinglePathId.Key], currentPlayer);

                    if (BestPathId.Key != -1)
                    {
                        if (BestPathId.Value >= profondeur)
                        {
                            tMayorScore = EvaluatePathScore(aBoard.m_AllDragonPaths[BestPathId.Key], currentPlayer);
                            BestPathId = new KeyValuePair<int, int>(BestPathId.Key, profondeur);
                        }
                    }

                    if (tMayorScore < SinglePathScore)
                    {
                        ItemToRemove = EvaluatedPath.Where(x => x.Key == BestPathId.Key).ToList();
                        if (ItemToRemove.Count == 0)
                            EvaluatedPath.AddUnique(BestPathId);

                        tMayorScore = SinglePathScore;
                        BestPathId = SinglePathId;
                    }
                    else
                    {
                        ItemToRemove = EvaluatedPath.Where(x => x.Key == SinglePathId.Key).ToList();
                        if (ItemToRemove.Count == 0)
                            EvaluatedPath.AddUnique(SinglePathId);
                    }
                }
                List<KeyValuePair<int, int>> currentPathsInInter = EvaluatedPath.Where(x => x.Key == BestPathId.Key).ToList();
                if (currentPathsInInter.Count > 0)
                {
                    EvaluatedPath.Remove(currentPathsInInter[0]);
                }
            }
        }

        yield return BestPathId;
    }

    /// <summary>
    /// Picks the path id the dragon should follow from currentPath. The Key is a path id, or -1 if
    /// no stored path matches; the Value is the depth, meaning the intersection index where the
    /// choice was made. A single matching path is returned directly. Otherwise, at each
    /// intersection at or after the dragon's current step, every unevaluated path that is long
    /// enough is cut just past the intersection and resolved recursively. The sub-result is then
    /// compared with the running best by EvaluatePathScore for the player who moves at that step.
    /// </summary>
    public KeyValuePair<int, int> GetBestIntersectionPath(Board aBoard, List<BoardPosition> currentPath, List<KeyValuePair<int, int>> EvaluatedPath, int profondeur = 0, int FirstPlayer = -1)
    {

        KeyValuePair<int, int> BestPathId = new KeyValuePair<int, int>(-1, 0);
        List<KeyValuePair<int, int>> ItemToRemove = new List<KeyValuePair<int, int>>();
        Dictionary<int, float> intersectionsValues = new Dictionary<int, float>();
        List<int> allAvalablePathId = GetAvalableDragonPath(aBoard, currentPath, aBoard.m_AllDragonPaths);

        if (allAvalablePathId.Count == 1)
        {
            BestPathId = new KeyValuePair<int, int>(allAvalablePathId[0], profondeur);
            EvaluatedPath.AddUnique(BestPathId);
        }
        else if (allAvalablePathId.Count > 0)
        {
            float tMayorScore = float.MinValue;
            DragonPath tDragonPath = aBoard.m_AllDragonPaths[allAvalablePathId[0]];
            List<int> allPathsIntersections = tDragonPath.m_IntersectionByIndex.Keys.ToList();
            foreach (int pathPointIntersectionsIndex in allPathsIntersections)
            {
                // Intersections behind the dragon's last position are already decided; with 4
                // positions walked, intersection indexes below 3 are skipped.
                if (pathPointIntersectionsIndex < currentPath.Count - 1)
                {
                    continue;
                }

                foreach (int pathid in allAvalablePathId)
                {
                    // Paths already in EvaluatedPath, whether earlier losers or single-match
                    // results, are not searched again.
                    if (EvaluatedPath.Where(x => x.Key == pathid).Count() > 0)
                    {
                        continue;
                    }

                    if (BestPathId.Key == pathid)
                    {
                        continue;
                    }
                    tDragonPath = aBoard.m_AllDragonPaths[pathid];

                    // The prefix keeps positions 0 to index+1, meaning the intersection and one
                    // step past it. For index 3 that is GetRange(0, 5), so the path needs at least
                    // 5 positions.
                    if (tDragonPath.m_CalculatedPath.Count < pathPointIntersectionsIndex + 2)
                    {
                        continue;
                    }
                    List<BoardPosition> aSinglePath = new List<BoardPosition>();
                    aSinglePath.AddRange(tDragonPath.m_CalculatedPath.GetRange(0, pathPointIntersectionsIndex + 2));

                    KeyValuePair<int, int> SinglePathId = GetBestIntersectionPath(aBoard, aSinglePath, EvaluatedPath, pathPointIntersectionsIndex, FirstPlayer);

                    if (SinglePathId.Key == -1)
                    {
                        continue;
                    }

                    // A sub-result that splits from the current best before this intersection is
                    // not compared at this intersection.
                    if (BestPathId.Key != -1 && LastConnectedPath(aBoard, SinglePathId.Key, BestPathId.Key) < pathPointIntersectionsIndex)
                    {
                        continue;
                    }

                    CarcPlayer currentPlayer = PlayerDragonTurn(pathPointIntersectionsIndex, FirstPlayer);

                    float SinglePathScore = EvaluatePathScore(aBoard.m_AllDragonPaths[SinglePathId.Key], currentPlayer);

                    // When the best was chosen at this depth or deeper, it is re-scored for this
                    // step's mover and restamped with the current depth, so both candidates are
                    // scored for the same player.
                    if (BestPathId.Key != -1)
                    {
                        if (BestPathId.Value >= profondeur)
                        {
                            tMayorScore = EvaluatePathScore(aBoard.m_AllDragonPaths[BestPathId.Key], currentPlayer);
                            BestPathId = new KeyValuePair<int, int>(BestPathId.Key, profondeur);
                        }
                    }

                    // The loser of each comparison is added to EvaluatedPath, so later loops skip
                    // it.
                    if (tMayorScore < SinglePathScore)
                    {
                        ItemToRemove = EvaluatedPath.Where(x => x.Key == BestPathId.Key).ToList();
                        if (ItemToRemove.Count == 0)
                            EvaluatedPath.AddUnique(BestPathId);

                        tMayorScore = SinglePathScore;
                        BestPathId = SinglePathId;
                    }
                    else
                    {
                        ItemToRemove = EvaluatedPath.Where(x => x.Key == SinglePathId.Key).ToList();
                        if (ItemToRemove.Count == 0)
                            EvaluatedPath.AddUnique(SinglePathId);
                    }
                }
                // The winner is taken back out of EvaluatedPath after each intersection, so it can
                // compete again at the next one.
                List<KeyValuePair<int, int>> currentPathsInInter = EvaluatedPath.Where(x => x.Key == BestPathId.Key).ToList();
                if (currentPathsInInter.Count > 0)
                {
                    EvaluatedPath.Remove(currentPathsInInter[0]);
                }
            }
        }

        return BestPathId;
    }

    /// <summary>
    /// Returns the last index at which both paths share a position: equal positions at 0 to 3 and a
    /// difference at 4 give 3. A split at index 0, or no split within the first path's length,
    /// gives -1. The second path is indexed with the first path's indexes.
    /// </summary>
    int LastConnectedPath(Board aBoard, int pathId_1, int pathId_2)
    {
        DragonPath tPath1 = aBoard.m_AllDragonPaths[pathId_1];
        DragonPath tPath2 = aBoard.m_AllDragonPaths[pathId_2];
        for (int i = 0; i < tPath1.m_CalculatedPath.Count; i++)
        {
            if (tPath1.m_CalculatedPath[i] != tPath2.m_CalculatedPath[i])
            {
                return i - 1;
            }
        }
        return -1;

    }

    /// <summary>
    /// Sums each player's score adjustment on the path, weighted by GetRatioPathScore for the mover
    /// and that player. Players without an adjustment entry add nothing.
    /// </summary>
    public float EvaluatePathScore(DragonPath path, CarcPlayer currentPlayer)
    {
        float tPathScore = 0.0f;
        foreach (CarcPlayer player in path.m_ScoreAjustement.Keys)
        {
            tPathScore += path.m_ScoreAjustement[player] * (float)path.GetRatioPathScore(currentPlayer, player);
        }
        return tPathScore;
    }

    /// <summary>
    /// Finds where the phase's starting player sits in NextPlayers, using 0 if the player is
    /// absent, and offsets that by the moves already made in the phase. A FirstPlayerIndex other
    /// than -1 replaces the starting player and drops the offset.
    /// </summary>
    private CarcPlayer PlayerDragonTurn(int index, int FirstPlayerIndex = -1)
    {
        CarcGameInfo gameInfo = GameManager.Instance.GameInfo;
        int tFirstPlayerIndex = GameManager.Instance.Game.DragonPhaseSystem.PhaseStartingPlayerLocalId;
        int tOffSet = GameManager.Instance.Game.DragonPhaseSystem.PhaseTurnCount;
        List<int> tNextPlayersIDs = GameManager.Instance.GameInfo.GameState.NextPlayers;
        int tCurentPlayerIndex = 0;
        if (FirstPlayerIndex != -1)
        {
            tFirstPlayerIndex = FirstPlayerIndex;
            tOffSet = 0;
        }
        for (int i = 0; i < gameInfo.PlayerCount; i++)
        {
            if (tNextPlayersIDs[i] == tFirstPlayerIndex)
            {
                tCurentPlayerIndex = i;
                break;
            }
        }
        // The dragon is moved by players in turn order, the moves of the phase so far counted; e.g.
        // with 3 players, the start at order index 1, 2 moves made and step 2, the mover is at
        // (1 + 2 + 2) % 3 = 2.
        int tCurrentPlayerID = tNextPlayersIDs[(tCurentPlayerIndex + tOffSet + index) % gameInfo.PlayerCount];
        return gameInfo.GetCarcPlayer(tCurrentPlayerID);
    }

    /// <summary>
    /// Walks the path's intersections from last to first, skipping those behind the dragon. At each
    /// one, for every move from that intersection, it lists the stored paths matching the extended
    /// prefix, drops those listed at the previous move, keeps the running choice, and picks the
    /// highest EvaluatePathScore for the player moving there. The score is recorded only when that
    /// mover is this agent's player, so it can stay -1; the id also stays -1 if no intersection is
    /// reached.
    /// </summary>
    private KeyValuePair<int, float> GetBestPath(DragonPath path)
    {
        List<int> currentAvailablePath = new List<int>();
        List<int> LatestAvailablePath = new List<int>();
        Board aBoard = GameManager.Instance.Game.Board;
        CarcGameInfo gameInfo = GameManager.Instance.GameInfo;
        int intersectionCount = path.m_IntersectionByIndex.Count;
        List<int> pathPointIntersectionsIndex = path.m_IntersectionByIndex.Keys.ToList();
        int playerCount = gameInfo.PlayerCount;
        currentAvailablePath.Clear();

        int avaiablePath = -1;
        float AvaiablePathPoints = -1;
        float currentMaxPoint = float.MinValue;
        for (int i = intersectionCount - 1; i >= 0; i--)
        {
            currentMaxPoint = float.MinValue;
            int pathPoint = pathPointIntersectionsIndex[i];
            if (pathPoint < aBoard.m_DragonPath.Count - 1)
            {
                continue;
            }
            int localPlayerIndex = gameInfo.GetIndexByPlayer(Player.LocalPlayerID);
            // Movers are counted from the local player's index. With 3 players, local index 1, 3
            // positions walked and an intersection at 4, the mover is (1 + (4 - 2)) % 3 = 0.
            int currentDragonMovePlayerIndex = (localPlayerIndex + (pathPoint - (aBoard.m_DragonPath.Count - 1))) % gameInfo.PlayerCount;
            CarcPlayer currentPlayer = (CarcPlayer)gameInfo.GetPlayerAtIndex(currentDragonMovePlayerIndex);


            List<BoardPosition> tMainPath = new List<BoardPosition>();
            tMainPath.AddRange(path.m_CalculatedPath.GetRange(0, pathPoint + 1));
            List<BoardPosition> availablePath = aBoard.GetAvailableDragonMoves(path.m_IntersectionByIndex[pathPoint], tMainPath);
            foreach (BoardPosition aPos in availablePath)
            {
                tMainPath.Add(aPos);

                currentAvailablePath = GetAvalableDragonPath(aBoard, tMainPath, aBoard.m_AllDragonPaths);
                currentAvailablePath.RemoveRange(LatestAvailablePath);
                if (avaiablePath != -1)
                {
                    currentAvailablePath.Add(avaiablePath);
                }
                LatestAvailablePath.Clear();
                LatestAvailablePath.AddRange(currentAvailablePath);
                foreach (int tcurrentPathID in currentAvailablePath)
                {
                    float timePoints = EvaluatePathScore(aBoard.m_AllDragonPaths[tcurrentPathID], currentPlayer);

                    if (timePoints > currentMaxPoint)
                    {
                        currentMaxPoint = timePoints;
                        avaiablePath = tcurrentPathID;
                        if (currentPlayer == Player)
                        {
                            AvaiablePathPoints = timePoints;
                        }
                    }
                }
                tMainPath.Remove(aPos);
            }
        }
        return new KeyValuePair<int, float>(avaiablePath, AvaiablePathPoints);
    }

    /// <summary>
    /// Returns the ids of stored paths that avoid the fairy's tile and agree with currentDragonPath
    /// position by position. With no fairy, the compared position is (int.MaxValue, int.MaxValue).
    /// A stored path shorter than currentDragonPath still matches if all of its own positions
    /// agree.
    /// </summary>
    List<int> GetAvalableDragonPath(Board aBoard, List<BoardPosition> currentDragonPath, List<DragonPath> remainingDragonPaths)
    {

        BoardPosition avaibleTilePos = new BoardPosition(int.MaxValue, int.MaxValue);
        if (aBoard.m_Fairy != null)
        {
            avaibleTilePos = aBoard.m_Fairy.MeepleSlot.TileDataRef.Position;
        }

        List<int> availablePathsid = new List<int>();
        foreach (DragonPath tpath in remainingDragonPaths)
        {
            if (tpath.m_CalculatedPath.Contains(avaibleTilePos))
            {
                continue;
            }
            bool isPossible = true;
            BoardPosition tPos;
            for (int tID = 0; tID < currentDragonPath.Count; tID++)
            {
                if (tID >= tpath.m_CalculatedPath.Count)
                {
                    break;
                }
                tPos = tpath.m_CalculatedPath[tID];
                BoardPosition tOtherPos = currentDragonPath[tID];
                if (tPos.x != tOtherPos.x || tPos.y != tOtherPos.y)
                {
                    isPossible = false;
                    break;
                }
            }
            if (isPossible)
            {
                availablePathsid.Add(tpath.PathId);
            }
        }
        return availablePathsid;
    }

    /// <summary>
    /// Places the dragon on the tile's slot of Dragon type and confirms at once, so the tile at the
    /// selection must have such a slot.
    /// </summary>
    public void MoveDragon(BoardPosition selection)
    {
        Board tBoard = GameManager.Instance.Game.Board;
        TileData tTile = tBoard.TileGrid[selection];

        Predicate<MeepleSlot> DragonPosPred = m => (m.MeepleSlotType == EMeepleSlotType.Dragon);

        MeepleSlot tSlot = tTile.m_MeepleSlot.Find(DragonPosPred);
        PlaceMeeple(tSlot, EMeepleType.Dragon);

        GameManager.Instance.Game.GameFlow.ConfirmPlacement();
    }
    //End Dragon All Behaviours

    public override void ExitMoveDragon()
    {
        base.ExitMoveDragon();
    }

    //Ginger All Behaviours
    public override void EnterGingerPlacement()
    {

        // If any free ginger slot exists, the camera moves to the ginger's current tile, or to the
        // current tile when there is no ginger, and the castle slot with the best value is chosen.
        // Otherwise the ginger is cleared. Placement is confirmed in both cases.
        base.EnterGingerPlacement();
        Board aBoard = GameManager.Instance.Game.Board;

        //Get All Free Ginger Slot
        List<MeepleSlot> allFreeGingerMeepleSlot = aBoard.GetFreeGingerMeepleSlots(false);

        if (allFreeGingerMeepleSlot.Count > 0)
        {
            //Move Camera
            Vector3 tCamTargetVect = aBoard.CurrentTile.transform.position;
            if (aBoard.m_Ginger != null)
            {
                tCamTargetVect = aBoard.m_Ginger.MeepleSlot.TileRef.transform.position;
            }

            GameManager.Instance.CamTarget.StartAutoZoomMove(tCamTargetVect, null, false);


            //Process AI behaviour
            MeepleSlot _bestMeepleSlot = null;

            CarcGameInfo gameinfo = GameManager.Instance.GameInfo;
            CarcPlayer currentPlayer = (CarcPlayer)Player;

            List<CarcPlayer> tCarcPlayersAboveMe = new List<CarcPlayer>();
            List<CarcPlayer> tCarcPlayersBelowMe = new List<CarcPlayer>();

            // Other local players are sorted by total score into those above and those below this
            // player. Players with an equal score go in neither list.
            float currentPoints = GameManager.Instance.Game.ScoreSystem.GetPlayerTotalScore((CarcPlayer)Player);
            CarcPlayer tEquivalentLocalPlayer = null;
            float tAIPoints = 0;
            foreach (int pId in gameinfo.GetLocalPlayerIdList())
            {
                tEquivalentLocalPlayer = gameinfo.GetCarcPlayer(pId);
                tAIPoints = GameManager.Instance.Game.ScoreSystem.GetPlayerTotalScore(tEquivalentLocalPlayer);
                if (m_Player.LocalPlayerID == pId)
                {
                    continue;
                }
                if (currentPoints < tAIPoints)
                {
                    tCarcPlayersAboveMe.Add(tEquivalentLocalPlayer);
                }
                else if (currentPoints > tAIPoints)
                {
                    tCarcPlayersBelowMe.Add(tEquivalentLocalPlayer);
                }
            }


            Dictionary<MeepleSlot, float> _meepleSlotValues = new Dictionary<MeepleSlot, float>();
            Dictionary<CarcPlayer, float> _playerPoints = new Dictionary<CarcPlayer, float>();
            List<MeepleSlot> CastleMeepleSlots = aBoard.GetFreeGingerMeepleSlots(true);
            List<CarcPlayer> allPalyerOnCastle = new List<CarcPlayer>();
            CastleRegion tCastleRegion;
            float tMultiplicator = 1f;
            float tBestSlotValue = 0;
            foreach (MeepleSlot tMeepleSlot in CastleMeepleSlots)
            {
                // Each slot from the castle list must resolve to a CastleRegion root, since its
                // players and gingerbread points are read next.
                tCastleRegion = aBoard.BoardState.GetRootRegionByMeepleSlot(tMeepleSlot) as CastleRegion;
                allPalyerOnCastle = tCastleRegion.GetRegionPlayers();
                float currentPlayerPoint = 0;
                float _remainingPlayersPoints = 0;
                float avgcount = 0;
                foreach (CarcPlayer cPlayer in allPalyerOnCastle)
                {
                    tMultiplicator = 1f;
                    if (tCarcPlayersBelowMe.Contains(cPlayer))
                    {
                        tMultiplicator = 0.75f;
                    }

                    if (tCarcPlayersAboveMe.Contains(cPlayer))
                    {
                        tMultiplicator = 1f;
                    }

                    float _playerPoint = tCastleRegion.GetGingerBreadPoint(cPlayer);
                    if (cPlayer == currentPlayer)
                    {
                        currentPlayerPoint = _playerPoint;
                        continue;
                    }
                    avgcount++;
                    _remainingPlayersPoints += _playerPoint * tMultiplicator;
                }
                // The slot's value is this player's points minus the weighted average of the
                // others' points, where players below this one count at 0.75 and all others at 1.
                // Own 6, a lower rival with 4 and a higher rival with 8 give 6 - (3 + 8) / 2 =
                // 0.5. With no rivals the divisor is 1.
                tBestSlotValue = currentPlayerPoint - (_remainingPlayersPoints / Mathf.Max(1, avgcount));


                _meepleSlotValues.Add(tMeepleSlot, tBestSlotValue);
            }
            float _bestSlotValue = float.MinValue;
            // The first slot with the strictly highest value wins, so dictionary enumeration order
            // decides ties.
            foreach (MeepleSlot _key in _meepleSlotValues.Keys)
            {
                float _value = _meepleSlotValues[_key];
                if (_bestSlotValue < _value)
                {
                    _bestSlotValue = _value;
                    _bestMeepleSlot = _key;
                }
            }
            //End AI behaviour


            PlaceMeeple(_bestMeepleSlot, EMeepleType.Ginger);
            GameManager.Instance.Game.GameFlow.ConfirmPlacement();
        }
        else
        {
            // With no free slot, the board's ginger reference is cleared before confirming.
            GameManager.Instance.Game.Board.m_Ginger = null;
            GameManager.Instance.Game.GameFlow.ConfirmPlacement();
        }
    }

    public override void ExitGingerPlacement()
    {
        base.ExitGingerPlacement();
    }
}
