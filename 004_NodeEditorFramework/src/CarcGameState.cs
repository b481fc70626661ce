using System.Collections.Generic;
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

    // Local ids of the players in turn order.
    public List<int> NextPlayers = new List<int>();

    // True while the log is being replayed.
    public bool IsLoading { get; set; }

    public int CurrentTurnPlayed { get; set; }

    public int TurnPlayed
    {
        get { return CurrentTurnPlayed; }
    }

    public bool IsLastEvent()
    {
        throw new System.NotImplementedException();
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
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// Records the start of a new game: versions, options, the deck (every tile of the game but the
    /// start tile, shuffled) and the players in seat order, which is also the turn order. Online
    /// the event would go to the server as well.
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
        List<int> tTileList = MonoSingleton<TileManager>.Instance.GameTiles.FindAll(t => !t.IsStartingTile).ConvertAll(t => t.m_Key);
        tTileList.ShuffleWithSeed(-1);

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
        throw new System.NotImplementedException();
    }

    public void SendMessage(List<int> aPlayerLocalIds, Message aMessage)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// The log written as a string for a save game.
    /// </summary>
    public string GetSaveGameData()
    {
        throw new System.NotImplementedException();
    }
}
