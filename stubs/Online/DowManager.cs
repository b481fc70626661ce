// Stand-in for the online game-server SDK's client session (the value of AsmodeeManager.DowManager).
// It is not connected: no signed-in player, no current game, empty game and chat lists; requests
// change nothing and answer nothing. A later issue replaces it with a working in-process server.
using System;
using System.Collections.Generic;
using com.zenmerix;
using com.zenmerix.async;

public class DowManager
{
    public DowPersistence Persistence = new DowPersistence();
    public DowServerConnection ServerConnection = new DowServerConnection();

    public List<StatusReport> CurrentUserAllGameList = new List<StatusReport>();
    public List<StatusReport> CurrentInProgressUserGameList = new List<StatusReport>();
    public List<ChatHistoryEntry> InGameChatMessages = new List<ChatHistoryEntry>();
    public List<ChatHistoryEntry> MainLobbyChatMessages = new List<ChatHistoryEntry>();

    public Action<IGameDetails, Player> OnReceiveGameInvite;
    public Action OnReceiveFriendListOnlineEvent;

    public string m_LastInviterName;
    public bool IsWaitingForStartPrivateGame { get; set; }

    public bool IsGameStarted
    {
        get { return false; }
    }

    public Player GetMyPlayer()
    {
        return Persistence.ConnectedPlayer;
    }

    public Player GetPlayerWithWWWId(int aWWWId)
    {
        return null;
    }

    public bool IsCurrentGame(long aGameId)
    {
        return Persistence.CurrentGameDetails != null && Persistence.CurrentGameDetails.game_id == aGameId;
    }

    public void GetUpdatedGameData(long aGameId)
    {
    }

    public void RejoinGame(StatusReport aGame)
    {
    }

    public void QuitLobbyOrGame()
    {
    }

    public void ExitMainLobby()
    {
    }

    public void Forfeit()
    {
    }

    public void AcceptGameInvite(long aGameId)
    {
    }

    public void DeclineGameInvite(long aGameId)
    {
    }

    public void RemoveInviteGameFromListDisplayedPopup(long aGameId)
    {
    }

    public void SendChatMessage(string aText, bool aInGame)
    {
    }

    public void RestAPI_GetAchievementList(int aWWWId)
    {
    }

    public void RestAPI_UnlockAward(string aAward)
    {
    }

    public void RestAPI_RemovecAward(string aAward)
    {
    }
}
