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

    public void StartColorAssignment()
    {
        throw new System.NotImplementedException();
    }

    public void MakeEventVersion()
    {
        throw new System.NotImplementedException();
    }

    public void AddFirstPlayerEvent(int aPlayerLocalId)
    {
        throw new System.NotImplementedException();
    }

    public void SendStartGame(bool aSendToServer)
    {
        throw new System.NotImplementedException();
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
