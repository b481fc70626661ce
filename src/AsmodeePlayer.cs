using System;

/// <summary>
/// A seat of a game: its ids, name and agent, and for an online game the server's player, its
/// presence and clock.
/// </summary>
public class AsmodeePlayer
{
    private Agent m_Agent;

    public Action<EPlayerType> OnAgentChanged;
    public Action<int> OnPlayerPresenceChangedInGame;
    public Action<int> OnPlayerPresenceChangedPresent;
    public Action<int> OnPlayerPresenceChangedAbsent;

    public AsmodeePlayer(ECreatePlayerType aCreatePlayerType, int aLocalPlayerId, int aWWWPlayerId, string aName)
    {
        CreatedPlayerType = aCreatePlayerType;
        LocalPlayerID = aLocalPlayerId;
        WWWPlayerID = aWWWPlayerId;
        Name = aName;
    }

    public AsmodeePlayer(com.zenmerix.Player aPlayer)
    {
        DOWPlayer = aPlayer;
        WWWPlayerID = aPlayer.w_w_w_id;
        Name = aPlayer.name;
        LocalPlayerID = aPlayer.id;
    }

    public virtual Agent Agent
    {
        get
        {
            return m_Agent;
        }
        set
        {
            m_Agent = value;
            if (OnAgentChanged != null && value != null)
            {
                OnAgentChanged(value.PlayerType);
            }
        }
    }

    public ECreatePlayerType CreatedPlayerType { get; set; }
    public com.zenmerix.Player DOWPlayer { get; set; }
    public int LocalPlayerID { get; set; }
    public int WWWPlayerID { get; set; }
    public string Name { get; set; }
    public EPlayerPresence Presence { get; set; }
    // An online seat's clock: the game's time and what is left of it.
    public TimeSpan TotalTime { get; set; }
    public TimeSpan RemainingTime { get; set; }

    /// <summary>
    /// True for a seat played at this device: every seat offline (the HUD tells humans apart by their
    /// agent), the connected player's seat online.
    /// </summary>
    public bool IsMe()
    {
        if (MonoSingleton<GameManager>.Instance.GameInfo.IsOnline)
        {
            return WWWPlayerID == MonoSingleton<AsmodeeManager>.Instance.DowManager.GetMyPlayer().w_w_w_id;
        }
        return true;
    }

    /// <summary>
    /// True for the device owner's own seat: online the connected player, offline the first local seat.
    /// </summary>
    public bool IsMeReally()
    {
        return IsMe() && (MonoSingleton<GameManager>.Instance.GameInfo.IsOnline || LocalPlayerID == 0);
    }

    /// <summary>The clock runs on the current player's turn.</summary>
    public bool ClockArmed()
    {
        return MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer == this;
    }

    public TimeSpan GetGameTotalTime()
    {
        return TotalTime;
    }

    public TimeSpan GetRemainingTime()
    {
        return RemainingTime;
    }

    public string GetRemainingTimeText(EPlayerClockTimeFormat aFormat)
    {
        return TimeSpanUtil.GetTimeText(GetRemainingTime(), aFormat);
    }
}
