using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Allalor.Carcassonne;
using ProtoBuf;
using RentaBex.WelviNor.Allalor.Domain.GameState.Events;
using RentaBex.WelviNor.Allalor.Domain.Message;
using RentaBex.WelviNor.Plugin.Domain.GameState;

/// <summary>
/// The state of a game as its event log (start, colours, turn order, tiles, meeples); a saved or
/// online game is replayed from it.
/// </summary>
public class CarcGameState
{
    // The version of the event log a game writes.
    public const int EVENT_VERSION = 1;

    public List<IEvent> Events = new List<IEvent>();

    // While loading, the logged turns (tile, meeple, next player) still to replay, and the one
    // being replayed; the replayed turns are logged again in Events as they are played.
    List<IEvent> m_ReplayEvents = new List<IEvent>();
    int m_ReplayIndex;

    // Local ids of the players in turn order.
    public List<int> NextPlayers = new List<int>();

    // True while the log is being replayed.
    public bool IsLoading { get; set; }

    public int CurrentTurnPlayed { get; set; }

    public int TurnPlayed
    {
        get { return CurrentTurnPlayed; }
    }

    // Online: the events already shared with the other players (sent or received).
    int m_SharedEvents;

    // Online: the turns of the other players received and not yet played here (each its events).
    public Queue<List<IEvent>> ReceivedTurns = new Queue<List<IEvent>>();

    /// <summary>
    /// True unless a save or received turns are being played back and more wait after this one.
    /// </summary>
    public bool IsLastEvent()
    {
        return m_ReplayIndex >= m_ReplayEvents.Count - 1 && ReceivedTurns.Count == 0;
    }

    /// <summary>
    /// The colour index aPlayerLocalId picked, or -1 when none.
    /// </summary>
    public int GetPickedColor(int aPlayerLocalId)
    {
        for (int i = Events.Count - 1; i >= 0; i--)
        {
            PickedColorEvent tEvent = Events[i] as PickedColorEvent;
            if (tEvent != null && tEvent.PlayerLocalID == aPlayerLocalId)
            {
                return tEvent.Color;
            }
        }
        return -1;
    }

    public void AddPickColorEvent(int aPlayerLocalId, int aColor)
    {
        Events.Add(new PickedColorEvent(aPlayerLocalId, aColor));
    }

    /// <summary>
    /// Each player without a colour picks one, in seat order.
    /// </summary>
    public void StartColorAssignment()
    {
        CarcGameInfo tInfo = MonoSingleton<GameManager>.Instance.GameInfo;
        List<int> tSeats = new List<int>(tInfo.PlayersBySlotIndex.Keys);
        tSeats.Sort();
        foreach (int tSeat in tSeats)
        {
            ((CarcPlayer)tInfo.PlayersBySlotIndex[tSeat]).ChooseColor();
        }
    }

    /// <summary>
    /// Starts the log with its version, once.
    /// </summary>
    public void MakeEventVersion()
    {
        if (!Events.Exists(e => e is VersionEvent))
        {
            Events.Insert(0, new VersionEvent(EVENT_VERSION));
        }
    }

    public void AddFirstPlayerEvent(int aPlayerLocalId)
    {
        Events.Add(new NextPlayerEvent(aPlayerLocalId, aPlayerLocalId));
    }

    /// <summary>
    /// Records the start of a new game: versions, options, the deck (every tile of the game but the
    /// start tile, shuffled) and the players in seat order, which is also the turn order. Online
    /// the log so far goes to every player, this one too, as the game's start; the cheat bounds the
    /// deck.
    /// </summary>
    public void SendStartGame(bool aSendToServer)
    {
        CarcGameInfo tInfo = MonoSingleton<GameManager>.Instance.GameInfo;
        int tOptions = 0;
        foreach (EGameOption tOption in System.Enum.GetValues(typeof(EGameOption)))
        {
            if (tInfo.IsOptionEnabled(tOption))
            {
                tOptions |= 1 << (int)tOption;
            }
        }
        if (aSendToServer)
        {
            MonoSingleton<TileManager>.Instance.CreateGameTiles(tInfo.GameVersions);
        }
        List<int> tTileList = MonoSingleton<TileManager>.Instance.GameTiles.FindAll(t => !t.IsStartingTile).ConvertAll(t => t.m_Key);
        tTileList.ShuffleWithSeed(-1);
        // The river is laid first, from the spring (the start tile) down to the lake.
        List<TileData> tTiles = MonoSingleton<TileManager>.Instance.GameTiles;
        List<int> tRiver = tTileList.FindAll(k => tTiles[k].GameVersion == EGameVersion.River);
        tRiver.Sort((a, b) => IsRiverEnd(tTiles[a]).CompareTo(IsRiverEnd(tTiles[b])));
        tTileList.RemoveAll(k => tRiver.Contains(k));
        tTileList.InsertRange(0, tRiver);
        int tMaxTiles = MonoSingleton<GameManager>.Instance.Cheat_NbMaxTileInGame;
        if (tMaxTiles > 0 && tMaxTiles < tTileList.Count)
        {
            tTileList.RemoveRange(tMaxTiles, tTileList.Count - tMaxTiles);
        }

        List<int> tSeats = new List<int>(tInfo.PlayersBySlotIndex.Keys);
        tSeats.Sort();
        List<int> tLocalIds = new List<int>();
        List<int> tWWWIds = new List<int>();
        List<int> tTypes = new List<int>();
        List<string> tNames = new List<string>();
        foreach (int tSeat in tSeats)
        {
            AsmodeePlayer tPlayer = tInfo.PlayersBySlotIndex[tSeat];
            tLocalIds.Add(tPlayer.LocalPlayerID);
            tWWWIds.Add(tPlayer.WWWPlayerID);
            tTypes.Add((int)tPlayer.CreatedPlayerType);
            tNames.Add(tPlayer.Name);
        }
        Events.Add(new StartGameEvent(tLocalIds[0], tInfo.GameVersions.FlagValue, tOptions, tTileList, tLocalIds, tWWWIds, tTypes, tNames, new List<int>(tLocalIds)));
        if (aSendToServer)
        {
            SendMessage(tLocalIds, new Message(GetBaseState(), MessageType.GameStarted));
        }
    }

    static bool IsRiverEnd(TileData aTile)
    {
        return System.Array.FindAll(aTile.m_EdgeConnections, e => e == ETileSectionType.River).Length == 1;
    }

    public StartGameEvent GetStartGameEvent()
    {
        for (int i = 0; i < Events.Count; i++)
        {
            if (Events[i] is StartGameEvent)
            {
                return (StartGameEvent)Events[i];
            }
        }
        return null;
    }

    public GameStateBase GetBaseState()
    {
        return new GameStateBase();
    }

    /// <summary>
    /// Sends aMessage with the events not yet shared to the online players with these local ids
    /// (their seat ids).
    /// </summary>
    public void SendMessage(List<int> aPlayerLocalIds, Message aMessage)
    {
        List<IEvent> tEvents = Events.GetRange(m_SharedEvents, Events.Count - m_SharedEvents);
        m_SharedEvents = Events.Count;
        MonoSingleton<AsmodeeManager>.Instance.DowManager.SendGameData(aPlayerLocalIds, WriteMessage(aMessage, tEvents));
    }

    /// <summary>
    /// A message from another player: a start gives the log its first events (unless it has them)
    /// and the lobby may load the game; a turn waits in ReceivedTurns for the game flow to play it.
    /// </summary>
    public void ReceiveMessage(byte[] aData)
    {
        List<IEvent> tEvents = new List<IEvent>();
        Message tMessage = ReadMessage(aData, tEvents);
        if (tMessage.MessageType == MessageType.PlayTile)
        {
            m_SharedEvents += tEvents.Count;
            ReceivedTurns.Enqueue(tEvents);
            return;
        }
        StartGameEvent tStart = tEvents.Find(e => e is StartGameEvent) as StartGameEvent;
        if (GetStartGameEvent() == null && tStart != null)
        {
            Events = tEvents;
            m_SharedEvents = Events.Count;
            MonoSingleton<GameManager>.Instance.GameInfo.SetExpansion(tStart.Expansion);
            MonoSingleton<GameManager>.Instance.GameInfo.SetOption(tStart.Option);
        }
        MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnLoadGameNow);
    }

    /// <summary>
    /// The wire form of a game message: the message, then its events, each with a length prefix.
    /// </summary>
    public static byte[] WriteMessage(Message aMessage, List<IEvent> aEvents)
    {
        SoldeLix tModel = new SoldeLix();
        MemoryStream tStream = new MemoryStream();
        tModel.SerializeWithLengthPrefix(tStream, aMessage, typeof(Message), PrefixStyle.Base128, 1);
        foreach (IEvent tEvent in aEvents)
        {
            tModel.SerializeWithLengthPrefix(tStream, tEvent, typeof(IEvent), PrefixStyle.Base128, 2);
        }
        return tStream.ToArray();
    }

    public static Message ReadMessage(byte[] aData, List<IEvent> aEvents)
    {
        SoldeLix tModel = new SoldeLix();
        MemoryStream tStream = new MemoryStream(aData ?? new byte[0]);
        Message tMessage = (Message)tModel.DeserializeWithLengthPrefix(tStream, null, typeof(Message), PrefixStyle.Base128, 1);
        object tEvent;
        while ((tEvent = tModel.DeserializeWithLengthPrefix(tStream, null, typeof(IEvent), PrefixStyle.Base128, 2)) != null)
        {
            aEvents.Add((IEvent)tEvent);
        }
        return tMessage;
    }

    /// <summary>
    /// The log written as a string for a save game.
    /// </summary>
    public string GetSaveGameData()
    {
        SoldeLix tModel = new SoldeLix();
        using (MemoryStream tStream = new MemoryStream())
        {
            foreach (IEvent tEvent in Events)
            {
                tModel.SerializeWithLengthPrefix(tStream, tEvent, typeof(IEvent), PrefixStyle.Base128, 0);
            }
            return Convert.ToBase64String(tStream.ToArray());
        }
    }

    /// <summary>
    /// A local game started with no event yet, whose current save game is on file, is that save's
    /// game.
    /// </summary>
    public void LoadCurrentSaveGame()
    {
        IglooSaveGameManager tSaves = MonoSingleton<IglooSaveGameManager>.Instance;
        CarcGameInfo tInfo = MonoSingleton<GameManager>.Instance.GameInfo;
        if (Events.Count == 0 && !tInfo.IsOnline && !tInfo.IsTutorial() && tSaves.CurrentSaveGame != null && tSaves.SaveGameList.ContainsKey(tSaves.CurrentSaveGame))
        {
            List<IEvent> tEvents = new List<IEvent>();
            SoldeLix tModel = new SoldeLix();
            using (MemoryStream tStream = new MemoryStream(Convert.FromBase64String(tSaves.LoadSaveGame(tSaves.CurrentSaveGame))))
            {
                while (tStream.Position < tStream.Length)
                {
                    tEvents.Add((IEvent)tModel.DeserializeWithLengthPrefix(tStream, null, typeof(IEvent), PrefixStyle.Base128, 0));
                }
            }
            LoadEvents(tEvents);
        }
    }

    /// <summary>
    /// Takes a game's log: its start (version, colours, start event) sets the game info (versions,
    /// options, players by seat) and its turns are replayed as the game flow runs, up to
    /// GameManager.Cheat_LoadRound turns when that cheat is set.
    /// </summary>
    public void LoadEvents(List<IEvent> aEvents)
    {
        foreach (IEvent tEvent in aEvents)
        {
            if (tEvent is VersionEvent || tEvent is PickedColorEvent || tEvent is StartGameEvent)
            {
                Events.Add(tEvent);
            }
            else
            {
                m_ReplayEvents.Add(tEvent);
            }
        }
        CarcGameInfo tInfo = MonoSingleton<GameManager>.Instance.GameInfo;
        StartGameEvent tStart = GetStartGameEvent();
        tInfo.SetExpansion(tStart.Expansion);
        tInfo.SetOption(tStart.Option);
        tInfo.RemoveAllPlayer();
        for (int i = 0; i < tStart.PlayerLocalId.Count; i++)
        {
            tInfo.AddPlayer((ECreatePlayerType)tStart.PlayerType[i], tStart.PlayerName[i], tStart.PlayerLocalId[i], tStart.PlayerWWWId[i], i);
        }
        m_ReplayIndex = 0;
        MonoSingleton<GameManager>.Instance.Cheat_IndexRound = 0;
        IsLoading = m_ReplayEvents.Count > 0 && MonoSingleton<GameManager>.Instance.Cheat_LoadRound != 0;
    }

    /// <summary>
    /// While loading, plays the step of the logged turn in the current player's place and moves the
    /// flow on; false when not loading, so the agent plays the step.
    /// </summary>
    public bool ReplayStep(GAMEFLOW_STATE aState)
    {
        if (!IsLoading)
        {
            return false;
        }
        GameInstance tGame = MonoSingleton<GameManager>.Instance.Game;
        CarcAgent tAgent = (CarcAgent)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer.Agent;
        switch (aState)
        {
            case GAMEFLOW_STATE.PLACETILE:
                PlaceTileEvent tTile = (PlaceTileEvent)m_ReplayEvents[m_ReplayIndex++];
                tGame.Board.TryToPlaceTile(new BoardPosition(tTile.PosX, tTile.PosY), (ETileEdge)tTile.Rotation);
                tGame.GameFlow.StepDone();
                break;
            case GAMEFLOW_STATE.PLACEMEEPLE:
                PlaceMeepleEvent tMeeple = m_ReplayIndex < m_ReplayEvents.Count ? m_ReplayEvents[m_ReplayIndex] as PlaceMeepleEvent : null;
                if (tMeeple != null)
                {
                    m_ReplayIndex++;
                    tAgent.PlaceMeeple(tGame.Board.CurrentTileData.GetMeepleSlotByCoords(tMeeple.X, tMeeple.Y), (EMeepleType)tMeeple.MeepleType);
                }
                tGame.GameFlow.StepDone();
                break;
            case GAMEFLOW_STATE.CONFIRMTURN:
                MonoSingleton<GameManager>.Instance.StartCoroutine(ReplayConfirmTurn(tGame, tAgent));
                break;
            default:
                tGame.GameFlow.StepDone();
                break;
        }
        return true;
    }

    /// <summary>
    /// The turn is confirmed a frame later, as a player's is; after the last logged turn (or the
    /// cheat's round) the game plays on live.
    /// </summary>
    IEnumerator ReplayConfirmTurn(GameInstance aGame, CarcAgent aAgent)
    {
        yield return null;
        aAgent.ConfirmTilePlacement();
        aAgent.ConfirmTilePlacementDone();
        GameManager tManager = MonoSingleton<GameManager>.Instance;
        if (m_ReplayIndex < m_ReplayEvents.Count && m_ReplayEvents[m_ReplayIndex] is NextPlayerEvent)
        {
            m_ReplayIndex++;
            tManager.Cheat_IndexRound++;
        }
        if (m_ReplayIndex >= m_ReplayEvents.Count || tManager.Cheat_IndexRound == tManager.Cheat_LoadRound)
        {
            IsLoading = false;
            m_ReplayEvents.Clear();
        }
        aGame.GameFlow.StepDone();
    }
}
