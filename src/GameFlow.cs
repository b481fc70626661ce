using System;
using System.Collections.Generic;
using Allalor.Carcassonne;
using RentaBex.WelviNor.Allalor.Domain.GameState.Events;
using RentaBex.WelviNor.Allalor.Domain.Message;
using RentaBex.WelviNor.Plugin.Domain.GameState;

/// <summary>
/// The turn flow of a game: moves the current player's agent through the steps of a turn
/// (GAMEFLOW_STATE and the expansion steps) and hands the turn on until the game is over.
/// </summary>
public class GameFlow
{
    public Action OnMeeplePlacement;
    public Action OnMeepleTakeBack;
    public Action OnConfirmTilePlacement;
    public Action OnConfirmMeeplePlacement;
    public Action OnConfirmEndTurn;

    // What each player holding the most of a trade good scores at the end of the game.
    public const int POINTS_MOST_RESOURCES = 10;

    StateMachine m_StateMachine = new StateMachine();
    GAMEFLOW_STATE m_State;
    bool m_HasState;
    bool m_IsGameOver;
    bool m_PlayingReceivedTurn;
    // The step a confirm ends: the tile's meeple step, or the volcano's dragon, a dragon move or
    // the ginger man after it.
    GAMEFLOW_STATE m_ConfirmedStep;

    public GameFlow()
    {
        m_StateMachine.AddState(GAMEFLOW_STATE.PLACETILE, StateMachine.TypeActionState.OnEnter, () => { if (!GameInfo.CarcGameState.ReplayStep(GAMEFLOW_STATE.PLACETILE)) CurrentAgent.EnterPlaceTile(); });
        m_StateMachine.AddState(GAMEFLOW_STATE.ROTATETILE, StateMachine.TypeActionState.OnEnter, () => { if (!GameInfo.CarcGameState.ReplayStep(GAMEFLOW_STATE.ROTATETILE)) CurrentAgent.EnterRotateTile(); });
        m_StateMachine.AddState(GAMEFLOW_STATE.PLACEMEEPLE, StateMachine.TypeActionState.OnEnter, EnterPlaceMeeple);
        m_StateMachine.AddState(GAMEFLOW_STATE.CONFIRMTURN, StateMachine.TypeActionState.OnEnter, EnterConfirmTurn);
        m_StateMachine.AddState(GAMEFLOW_STATE.GIVEFAIRYPOINT, StateMachine.TypeActionState.OnEnter, EnterGiveFairyPoint);
        m_StateMachine.AddState(GAMEFLOW_STATE.AUTOPLACEDRAGON, StateMachine.TypeActionState.OnEnter, () => { CurrentAgent.EnterAutoPlaceDragon(); StepDone(); });
        m_StateMachine.AddState(GAMEFLOW_STATE.MOVEDRAGON, StateMachine.TypeActionState.OnEnter, () => CurrentAgent.EnterMoveDragon());
        m_StateMachine.AddState(GAMEFLOW_STATE.GIVEGINGERPOINT, StateMachine.TypeActionState.OnEnter, EnterGiveGingerPoint);
        m_StateMachine.AddState(GAMEFLOW_STATE.GINGERPLACEMENT, StateMachine.TypeActionState.OnEnter, () => CurrentAgent.EnterGingerPlacement());
    }

    static GameInstance Game
    {
        get { return MonoSingleton<GameManager>.Instance.Game; }
    }

    static CarcGameInfo GameInfo
    {
        get { return MonoSingleton<GameManager>.Instance.GameInfo; }
    }

    static CarcAgent CurrentAgent
    {
        get { return (CarcAgent)GameInfo.CurrentPlayer.Agent; }
    }

    /// <summary>
    /// The end-of-game trade goods rewards for aResource: each player holding the most of it.
    /// </summary>
    public static List<Eppy.Tuple<CarcPlayer, RegionReward>> GetRegionRewardsForPlayersWithMostResources(ETradersResources aResource)
    {
        List<Eppy.Tuple<CarcPlayer, RegionReward>> tRewards = new List<Eppy.Tuple<CarcPlayer, RegionReward>>();
        int tMost = 0;
        foreach (CarcPlayer tPlayer in Game.ScoreSystem.GetAllPlayerScore().Keys)
        {
            int tCount;
            tPlayer.NumberOfEachResource.TryGetValue(aResource, out tCount);
            if (aResource == ETradersResources.None || tCount == 0 || tCount < tMost)
            {
                continue;
            }
            if (tCount > tMost)
            {
                tRewards.Clear();
                tMost = tCount;
            }
            tRewards.Add(new Eppy.Tuple<CarcPlayer, RegionReward>(tPlayer, new RegionReward() { PointsWon = POINTS_MOST_RESOURCES, m_ScoreType = EScoreType.Resources }));
        }
        return tRewards;
    }

    public bool IsGameOver()
    {
        return m_IsGameOver;
    }

    /// <summary>
    /// Starts the first turn: the first player in GameState.NextPlayers draws.
    /// </summary>
    public void StartGame()
    {
        StartTurn(GameInfo.GetPlayerByLocalId(GameInfo.GameState.NextPlayers[0]));
    }

    /// <summary>
    /// Draws the player's tile and gives them the turn; with the deck empty the game ends.
    /// </summary>
    void StartTurn(AsmodeePlayer aPlayer)
    {
        if (!Game.Board.DrawNextTile())
        {
            EndGame();
            return;
        }
        GameInfo.CurrentPlayer = aPlayer;
        if (Game.Board.m_Fairy != null && Game.Board.m_Fairy.Owner == aPlayer)
        {
            MonoSingleton<AchievementManager>.Instance.GiveStartTurnFairyPoint();
        }
        Game.HUD.SetRemainingNumberOfTiles(Game.Board.NumberTilesRemaining);
        Game.HUD.ShowTile();
        Game.HUD.ShowConfirm(false);
        Game.HUD.PlaceUITile(Game.Board.CurrentTileData.m_Key, true);
        GameInfo.OnCurrentPlayerChanged.SafeInvoke(aPlayer);
        SetState(Game.Board.m_Fairy != null && Game.Board.m_Fairy.Owner == aPlayer ? GAMEFLOW_STATE.GIVEFAIRYPOINT : GAMEFLOW_STATE.PLACETILE);
    }

    /// <summary>
    /// The fairy gives its owner a point at the start of their turn.
    /// </summary>
    void EnterGiveFairyPoint()
    {
        CurrentAgent.EnterGiveFairyPoint();
        Game.ScoreSystem.AddRewardToPlayer((CarcPlayer)GameInfo.CurrentPlayer, new RegionReward() { PointsWon = GameManager.POINTS_GAINED_FAIRY_START_TURN, m_ScoreType = EScoreType.Fairy });
        SetState(GAMEFLOW_STATE.PLACETILE);
    }

    /// <summary>
    /// A new ginger tile: the castle the ginger man leaves gives each player its ginger points.
    /// </summary>
    void EnterGiveGingerPoint()
    {
        CurrentAgent.EnterGiveGingerPoint();
        Region tRegion = Game.Board.BoardState.GetRootRegionByMeepleSlot(Game.Board.m_Ginger.MeepleSlot);
        foreach (Eppy.Tuple<CarcPlayer, RegionReward> tReward in tRegion.GetRewardsPerRegionOwners())
        {
            if (tReward.Item1 != null && tReward.Item2.m_ScoreType == EScoreType.Ginger)
            {
                Game.ScoreSystem.AddRewardToPlayer(tReward.Item1, tReward.Item2);
            }
        }
        Game.Board.m_LastGingerRegion = tRegion;
        StepDone();
    }

    /// <summary>
    /// Leaves the current step (the agent's Exit hook) and enters aState (its Enter hook).
    /// </summary>
    void SetState(GAMEFLOW_STATE aState)
    {
        if (m_HasState)
        {
            switch (m_State)
            {
                case GAMEFLOW_STATE.PLACETILE:
                    CurrentAgent.ExitPlaceTile();
                    break;
                case GAMEFLOW_STATE.ROTATETILE:
                    CurrentAgent.ExitRotateTile();
                    break;
                case GAMEFLOW_STATE.PLACEMEEPLE:
                    CurrentAgent.ExitPlaceMeeple();
                    break;
                case GAMEFLOW_STATE.CONFIRMTURN:
                    CurrentAgent.ExitConfirmTurn();
                    break;
                case GAMEFLOW_STATE.GIVEFAIRYPOINT:
                    CurrentAgent.ExitGiveFairyPoint();
                    break;
                case GAMEFLOW_STATE.AUTOPLACEDRAGON:
                    CurrentAgent.ExitAutoPlaceDragon();
                    break;
                case GAMEFLOW_STATE.MOVEDRAGON:
                    CurrentAgent.ExitMoveDragon();
                    break;
                case GAMEFLOW_STATE.GIVEGINGERPOINT:
                    CurrentAgent.ExitGiveGingerPoint();
                    break;
                case GAMEFLOW_STATE.GINGERPLACEMENT:
                    CurrentAgent.ExitGingerPlacement();
                    break;
            }
        }
        if (aState == GAMEFLOW_STATE.CONFIRMTURN)
        {
            m_ConfirmedStep = m_State;
        }
        m_State = aState;
        m_HasState = true;
        m_StateMachine.SetState(aState);
    }

    /// <summary>
    /// The tile is put down where it is shown: it joins the board and its regions (the game's first
    /// tile after the start tile tells the HUD), then the agent may place a meeple.
    /// </summary>
    void EnterPlaceMeeple()
    {
        Board tBoard = Game.Board;
        tBoard.HypotheticalSetCurrentTilePos(tBoard.CurrentTileData, tBoard.CurrentTileData.Position);
        Tile.PlaceTile(tBoard.CurrentTileData, tBoard);
        tBoard.m_LastMeepleSlotPlaced = null;
        Game.HUD.OnPlaceTile();
        if (tBoard.PlayedTiles.Count == 1)
        {
            Game.HUD.FirstTilePlaced();
        }
        OnConfirmTilePlacement.SafeInvoke();
        if (!GameInfo.CarcGameState.ReplayStep(GAMEFLOW_STATE.PLACEMEEPLE))
            CurrentAgent.EnterPlaceMeeple();
    }

    void EnterConfirmTurn()
    {
        CarcAgent tAgent = CurrentAgent;
        if (m_ConfirmedStep != GAMEFLOW_STATE.PLACEMEEPLE)
        {
            // The ginger man placed leaves the castle he was in.
            if (m_ConfirmedStep == GAMEFLOW_STATE.GINGERPLACEMENT && tAgent.m_CurMeeple != null)
            {
                if (Game.Board.m_Ginger != null)
                {
                    Tile.TakeBackMeeple(Game.Board, Game.Board.m_Ginger.MeepleSlot, EMeepleType.Ginger);
                }
                Game.Board.m_Ginger = tAgent.m_CurMeeple;
            }
            Game.HUD.HideConfirmCancel();
            tAgent.EnterConfirmTurn();
            return;
        }
        TileData tTile = Game.Board.CurrentTileData;
        int tPlayerId = GameInfo.CurrentPlayer.LocalPlayerID;
        GameInfo.CarcGameState.Events.Add(new PlaceTileEvent(tPlayerId, tPlayerId, tTile.Position.x, tTile.Position.y, (int)tTile.Rotation));
        if (tAgent.m_CurMeeple != null && tAgent.m_CurMeeple.MeepleSlot != null)
        {
            MeepleSlot tSlot = tAgent.m_CurMeeple.MeepleSlot;
            GameInfo.CarcGameState.Events.Add(new PlaceMeepleEvent(tPlayerId, tPlayerId, tSlot.m_AssociatedRegion.x, tSlot.m_AssociatedRegion.y, (int)tAgent.m_CurMeeple.MeepleType, tSlot.TileDataRef.m_Key));
            if (tAgent.m_CurMeeple.MeepleType == EMeepleType.Abbot)
            {
                tAgent.MeepleSlotWithAbbot = tSlot;
            }
        }
        Game.HUD.HideConfirmCancel();
        Game.HUD.HideMeepleDispensor();
        OnConfirmMeeplePlacement.SafeInvoke();
        if (!GameInfo.CarcGameState.ReplayStep(GAMEFLOW_STATE.CONFIRMTURN))
            tAgent.EnterConfirmTurn();
    }

    /// <summary>
    /// The agent has done its step: the turn moves to the next one.
    /// </summary>
    public void StepDone()
    {
        switch (m_State)
        {
            case GAMEFLOW_STATE.PLACETILE:
                SetState(GAMEFLOW_STATE.ROTATETILE);
                break;
            case GAMEFLOW_STATE.ROTATETILE:
                SetState(GAMEFLOW_STATE.PLACEMEEPLE);
                break;
            case GAMEFLOW_STATE.PLACEMEEPLE:
            case GAMEFLOW_STATE.AUTOPLACEDRAGON:
            case GAMEFLOW_STATE.MOVEDRAGON:
            case GAMEFLOW_STATE.GINGERPLACEMENT:
                SetState(GAMEFLOW_STATE.CONFIRMTURN);
                break;
            case GAMEFLOW_STATE.GIVEGINGERPOINT:
                SetState(GAMEFLOW_STATE.GINGERPLACEMENT);
                break;
            case GAMEFLOW_STATE.CONFIRMTURN:
                if (m_HasState)
                {
                    // The confirmed meeple is the agent's no more: a later step (a dragon move)
                    // must not take it for one it is still placing.
                    CurrentAgent.ConfirmTilePlacementDone();
                    AfterConfirm();
                }
                break;
        }
    }

    /// <summary>
    /// Online: once the board waits on a player's tile, a turn that player sent is played here as
    /// they played it (tile, meeple, confirm). Called every frame of the game.
    /// </summary>
    public void PlayReceivedTurn()
    {
        CarcGameState tState = GameInfo.CarcGameState;
        if (!m_HasState || m_State != GAMEFLOW_STATE.PLACETILE || tState.ReceivedTurns.Count == 0)
        {
            return;
        }
        List<IEvent> tTurn = tState.ReceivedTurns.Dequeue();
        PlaceTileEvent tTile = (PlaceTileEvent)tTurn.Find(e => e is PlaceTileEvent);
        PlaceMeepleEvent tMeeple = (PlaceMeepleEvent)tTurn.Find(e => e is PlaceMeepleEvent);
        m_PlayingReceivedTurn = true;
        Game.Board.SetCurrentTilePos(new BoardPosition(tTile.PosX, tTile.PosY), (ETileEdge)tTile.Rotation, TileClicked);
        ConfirmPlacement();
        if (tMeeple != null)
        {
            CurrentAgent.PlaceMeeple(Game.Board.CurrentTileData.m_MeepleSlot.Find(s => s.m_AssociatedRegion.x == tMeeple.X && s.m_AssociatedRegion.y == tMeeple.Y), (EMeepleType)tMeeple.MeepleType);
        }
        ConfirmPlacement();
    }

    /// <summary>
    /// A selection square was chosen: the tile may now be turned (again, if it was moved).
    /// </summary>
    public void TileClicked()
    {
        if (m_State == GAMEFLOW_STATE.PLACETILE || m_State == GAMEFLOW_STATE.ROTATETILE)
        {
            SetState(GAMEFLOW_STATE.ROTATETILE);
        }
    }

    /// <summary>
    /// The confirm button: the shown tile is put down, or the meeple step is over.
    /// </summary>
    public void ConfirmPlacement()
    {
        if (m_State == GAMEFLOW_STATE.ROTATETILE || m_State == GAMEFLOW_STATE.PLACEMEEPLE || m_State == GAMEFLOW_STATE.MOVEDRAGON || m_State == GAMEFLOW_STATE.GINGERPLACEMENT)
        {
            StepDone();
        }
    }

    public void ChooseMeepleType(EMeepleType aMeepleType, CarcAgent aAgent)
    {
        if (m_State == GAMEFLOW_STATE.PLACEMEEPLE)
        {
            Game.Board.UpdateMeepleSlotObj((CarcPlayer)aAgent.Player, aMeepleType);
        }
    }

    public void CancelPlaceMeeple()
    {
        if (m_State == GAMEFLOW_STATE.PLACEMEEPLE)
        {
            CurrentAgent.ReturnCurrentMeeple();
            Game.Board.UpdateMeepleSlotObj((CarcPlayer)GameInfo.CurrentPlayer, Game.HUD.SelectedType);
        }
    }

    /// <summary>
    /// After a confirm: the volcano's dragon, the ginger man (the castle he leaves scores first), the
    /// dragon phase after a dragon tile (once the dragon is on the board), then the next turn.
    /// </summary>
    void AfterConfirm()
    {
        CarcPlayer tPlayer = (CarcPlayer)GameInfo.CurrentPlayer;
        DragonPhaseSystem tDragon = Game.DragonPhaseSystem;
        if (tPlayer.IsAutoPlacingDragon)
        {
            SetState(GAMEFLOW_STATE.AUTOPLACEDRAGON);
        }
        else if (tPlayer.HasGingerPlacement)
        {
            SetState(Game.Board.m_Ginger != null ? GAMEFLOW_STATE.GIVEGINGERPOINT : GAMEFLOW_STATE.GINGERPLACEMENT);
        }
        else if (m_ConfirmedStep == GAMEFLOW_STATE.MOVEDRAGON)
        {
            Game.HUD.OnDragonTurnEnd();
            NextDragonMove(false);
        }
        else if (m_ConfirmedStep == GAMEFLOW_STATE.PLACEMEEPLE && Game.Board.m_Dragon != null && tDragon.CanStartDragonPhase(Game.Board))
        {
            tDragon.StartDragonPhase(true, () => NextDragonMove(true));
        }
        else
        {
            EndTurn();
        }
    }

    /// <summary>
    /// The next move of the dragon phase, made by the players in turn order from the one who placed
    /// the dragon tile; after six moves, or when the dragon cannot move, that player's turn ends.
    /// </summary>
    void NextDragonMove(bool aNewPhase)
    {
        DragonPhaseSystem tDragon = Game.DragonPhaseSystem;
        List<int> tOrder = GameInfo.GameState.NextPlayers;
        GameInfo.CurrentPlayer = GameInfo.GetPlayerByLocalId(tOrder[(tOrder.IndexOf(tDragon.PhaseStartingPlayerLocalId) + tDragon.PhaseTurnCount + 1) % tOrder.Count]);
        GameInfo.OnCurrentPlayerChanged.SafeInvoke(GameInfo.CurrentPlayer);
        Game.Board.PrepareDragonMove(tDragon.MAX_DRAGON_PHASE_TURNS - tDragon.PhaseTurnCount - 1, aNewPhase);
        tDragon.IncrementPhaseTurnCount(true, () =>
        {
            if (tDragon.CanEndDragonPhase())
            {
                tDragon.EndDragonPhase(true, EndDragonPhase);
            }
            else
            {
                SetState(GAMEFLOW_STATE.MOVEDRAGON);
            }
        });
    }

    void EndDragonPhase()
    {
        GameInfo.CurrentPlayer = GameInfo.GetPlayerByLocalId(Game.DragonPhaseSystem.PhaseStartingPlayerLocalId);
        Game.DragonPhaseSystem.CompletedOriginalPlayersTurn();
        EndTurn();
    }

    /// <summary>
    /// After the confirmed turn the next player in turn order plays, or the same player again on a
    /// double turn.
    /// </summary>
    void EndTurn()
    {
        CarcPlayer tPlayer = (CarcPlayer)GameInfo.CurrentPlayer;
        CurrentAgent.ExitConfirmTurn();
        m_HasState = false;
        GameInfo.CarcGameState.CurrentTurnPlayed++;
        OnConfirmEndTurn.SafeInvoke();

        AsmodeePlayer tNext = tPlayer;
        if (!tPlayer.HasDoubleTurn)
        {
            List<int> tOrder = GameInfo.GameState.NextPlayers;
            tNext = GameInfo.GetPlayerByLocalId(tOrder[(tOrder.IndexOf(tPlayer.LocalPlayerID) + 1) % tOrder.Count]);
        }
        GameInfo.CarcGameState.Events.Add(new NextPlayerEvent(tNext.LocalPlayerID, tPlayer.LocalPlayerID));
        // Online, a turn played at this device goes to the other players.
        if (GameInfo.IsOnline && !m_PlayingReceivedTurn)
        {
            List<int> tOthers = GameInfo.GetLocalPlayerIdList();
            tOthers.Remove(tPlayer.LocalPlayerID);
            GameInfo.CarcGameState.SendMessage(tOthers, new Message(GameInfo.CarcGameState.GetBaseState(), MessageType.PlayTile));
        }
        m_PlayingReceivedTurn = false;
        if (tPlayer.HasDoubleTurn && Game.Board.NumberTilesRemaining > 0)
        {
            GameInfo.OnDoubleTurn.SafeInvoke(tPlayer);
        }
        StartTurn(tNext);
    }

    /// <summary>
    /// The deck is empty: every open feature is closed and scored at its end-of-game value (fields
    /// only when the game plays them), then the game shows its result and counts for the achievements.
    /// </summary>
    void EndGame()
    {
        m_IsGameOver = true;
        Game.HUD.SetRemainingNumberOfTiles(0);
        foreach (Region tRegion in Game.Board.BoardState.GetAllNonClosedRegions(true))
        {
            if (tRegion is FieldRegion && !GameInfo.IsOptionEnabled(EGameOption.Fields))
            {
                continue;
            }
            tRegion.OnRegionClosed = Tile.OnRegionClose;
            tRegion.CompilePointsOnBoard();
            tRegion.ForceCloseRegion();
        }
        foreach (ETradersResources tResource in Enum.GetValues(typeof(ETradersResources)))
        {
            foreach (Eppy.Tuple<CarcPlayer, RegionReward> tReward in GetRegionRewardsForPlayersWithMostResources(tResource))
            {
                Game.ScoreSystem.AddRewardToPlayer(tReward.Item1, tReward.Item2, true);
            }
        }
        if (GameInfo.GameVersions.HasFlag(EGameVersion.TradersAndBuilders))
        {
            MonoSingleton<AchievementManager>.Instance.ValidateResourcesPoints();
        }
        Game.StartEndGameSequence();
        MonoSingleton<AchievementManager>.Instance.NewGameDone(Game.ScoreSystem.GetAllPlayerScore());
    }
}
