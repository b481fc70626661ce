using System.Collections.Generic;
using com.zenmerix.async;
using UnityEngine;

/// <summary>
/// The link to the online services: the server session, the signed-in user, the game info shared
/// with GameManager, and the user's online games.
/// </summary>
public class AsmodeeManager : MonoSingleton<AsmodeeManager>
{
    public DowManager DowManager { get; private set; }

    public CarcGameInfo GameInfo { get; set; }

    public DowManager CydaVel
    {
        get { return DowManager; }
    }

    public bool UserConnected
    {
        get { return DowManager.Persistence.ConnectedPlayer != null; }
    }

    public int AmountOnlinePlayers { get; private set; }

    public List<StatusReport> GetOnlineGameOnGoing
    {
        get { return DowManager.CurrentInProgressUserGameList; }
    }

    /// <summary>The server stand-in starts with the program; the session signs in once every manager is up.</summary>
    protected override void Init()
    {
        DowServer.Restart();
        DowManager = new DowManager();
    }

    void Start()
    {
        DowManager.Connect(System.Environment.UserName);
    }

    /// <summary>Asks the server for the user's games; the answer comes as OnReceiveUserGameList.</summary>
    public void ForceRefreshResumeGameList()
    {
        if (UserConnected)
        {
            DowManager.GetUpdatedGameData(-1L);
        }
    }

    public void OnSendCommandToDOW(EDowCommand aCommand, object[] aArgs)
    {
        switch (aCommand)
        {
            case EDowCommand.SendChatMessage:
                DowManager.SendChatMessage((string)aArgs[0], (bool)aArgs[1]);
                break;
        }
    }
}
