// Stand-in for the online game-server SDK's client session (AsmodeeManager.DowManager, also reached
// as CydaVel): a replacement speaking the protocol's requests to the in-process server stand-in
// (DowServer). The program's session hands what it hears to the game (GameInfo, the game state,
// the global events); a second session made with a name is a bare client in the same process that
// only keeps what it hears (Received and the lists).
using System;
using System.Collections.Generic;
using com.zenmerix;
using com.zenmerix.async;
using RentaBex.Common.Plugin.Network;

public class DowManager
{
    public DowPersistence Persistence = new DowPersistence();
    public DowServerConnection ServerConnection;

    public List<StatusReport> CurrentUserAllGameList = new List<StatusReport>();
    public List<StatusReport> CurrentInProgressUserGameList = new List<StatusReport>();
    public List<ChatHistoryEntry> InGameChatMessages = new List<ChatHistoryEntry>();
    public List<ChatHistoryEntry> MainLobbyChatMessages = new List<ChatHistoryEntry>();
    // Everything this session heard from the server, in order.
    public List<Message> Received = new List<Message>();

    public Action<IGameDetails, Player> OnReceiveGameInvite;
    public Action OnReceiveFriendListOnlineEvent;

    public string m_LastInviterName;
    public bool IsWaitingForStartPrivateGame { get; set; }

    readonly bool m_IsProgramSession;
    readonly List<StatusReport> m_IncomingGames = new List<StatusReport>();
    bool m_GameStarted;

    /// <summary>The program's session; it signs in with Connect.</summary>
    public DowManager()
    {
        ServerConnection = new DowServerConnection(this);
        m_IsProgramSession = true;
    }

    /// <summary>A second client in the same process, signed in as aName.</summary>
    public DowManager(string aName)
    {
        ServerConnection = new DowServerConnection(this);
        Connect(aName);
    }

    public bool IsGameStarted
    {
        get { return Persistence.CurrentGameDetails != null && m_GameStarted; }
    }

    public void Connect(string aName)
    {
        Send(new Message { async_auth_request = new AsyncAuthRequest { name = aName } });
    }

    public Player GetMyPlayer()
    {
        return Persistence.ConnectedPlayer;
    }

    public Player GetPlayerWithWWWId(int aWWWId)
    {
        return Persistence.CurrentGameDetails != null ? Persistence.CurrentGameDetails.players.Find(p => p.w_w_w_id == aWWWId) : null;
    }

    public bool IsCurrentGame(long aGameId)
    {
        return Persistence.CurrentGameDetails != null && Persistence.CurrentGameDetails.game_id == aGameId;
    }

    #region requests
    public void GetUpdatedGameData(long aGameId)
    {
        Send(new Message { whats_new_pussycat_request = new WhatsNewPussycatRequest() });
    }

    /// <summary>Back into a game of the user's list: the server replays its data and chat.</summary>
    public void RejoinGame(StatusReport aGame)
    {
        InGameChatMessages.Clear();
        m_GameStarted = aGame.status == GameStatus.IN_PROGRESS;
        Send(new Message { start_observe_game_request = new StartObserveGameRequest { game_id = aGame.game_id } });
    }

    /// <summary>Public matchmaking: a seat in a two-player game with this clock (in seconds).</summary>
    public void EngageGame(int aTurnTimeout)
    {
        Send(new Message { engage_game_request = new EngageGameRequest { turn_timeout = aTurnTimeout } });
    }

    /// <summary>A private game with these friends (their www ids), who get an invitation each.</summary>
    public void EngageGameWithFriends(List<int> aFriends, GameConfiguration aConfiguration)
    {
        EngageGameWithFriendsRequest tRequest = new EngageGameWithFriendsRequest { configuration = aConfiguration, turn_timeout = aConfiguration.timeout };
        tRequest.friends.AddRange(aFriends);
        Send(new Message { engage_game_with_friends_request = tRequest });
    }

    public void QuitLobbyOrGame()
    {
        if (Persistence.CurrentGameDetails != null)
        {
            Send(new Message { disengage_game_request = new DisengageGameRequest { offer_id = Persistence.CurrentGameDetails.game_id } });
        }
        Persistence.CurrentGameDetails = null;
        InGameChatMessages.Clear();
        m_GameStarted = false;
        Send(new Message { enter_lobby_request = new EnterLobbyRequest() });
    }

    public void ExitMainLobby()
    {
        Send(new Message { exit_lobby_request = new ExitLobbyRequest() });
    }

    public void Forfeit()
    {
        QuitLobbyOrGame();
    }

    public void AcceptGameInvite(long aGameId)
    {
        MonoSingleton<GameManager>.Instance.AccepteInvitePrivateGame(aGameId);
    }

    public void DeclineGameInvite(long aGameId)
    {
        Send(new Message { invitation_answered_request = new InvitationAnsweredRequest { game_id = aGameId, invitee = GetMyPlayer() } });
    }

    public void RemoveInviteGameFromListDisplayedPopup(long aGameId)
    {
        CurrentUserAllGameList.RemoveAll(g => g.game_id == aGameId && g.status == GameStatus.IDLE && !IsCurrentGame(aGameId));
    }

    /// <summary>Game data for the players of the current game with these seat ids.</summary>
    public void SendGameData(List<int> aPlayerIds, byte[] aData)
    {
        MulticastDataRequest tRequest = new MulticastDataRequest { game_id = Persistence.CurrentGameDetails.game_id, data = aData };
        tRequest.recipient_ids.AddRange(aPlayerIds);
        m_GameStarted = true;
        Send(new Message { multicast_data_request = tRequest });
    }

    public void SendChatMessage(string aText, bool aInGame)
    {
        long tGameId = aInGame && Persistence.CurrentGameDetails != null ? Persistence.CurrentGameDetails.game_id : 0L;
        Send(new Message { multicast_chat_request = new MulticastChatRequest { game_id = tGameId, text = aText } });
    }

    // The web service's award calls, answered at once by the server's award store.
    public void RestAPI_GetAchievementList(int aWWWId)
    {
        List<AwardStructure> tList = DowServer.Instance.GetAwards(aWWWId).ConvertAll(a => new AwardStructure { tag = a });
        MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnAchievementUnlockedList, tList);
    }

    public void RestAPI_UnlockAward(string aAward)
    {
        List<string> tAwards = DowServer.Instance.GetAwards(GetMyPlayer().w_w_w_id);
        if (!tAwards.Contains(aAward))
        {
            tAwards.Add(aAward);
        }
        DowServer.Instance.SaveAwards(GetMyPlayer().w_w_w_id);
        MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnAchievementUnlockSuccess);
    }

    public void RestAPI_RemovecAward(string aAward)
    {
        DowServer.Instance.GetAwards(GetMyPlayer().w_w_w_id).Remove(aAward);
        DowServer.Instance.SaveAwards(GetMyPlayer().w_w_w_id);
        MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnAchievementRemovedSuccess, aAward);
    }

    public void Send(Message aMessage)
    {
        DowServer.Instance.Receive(this, DowServer.Write(new Packet { payload = aMessage }));
    }
    #endregion

    /// <summary>A packet from the server.</summary>
    public void Receive(byte[] aPacket)
    {
        Message tIn = DowServer.Read<Packet>(aPacket).payload;
        Received.Add(tIn);
        if (tIn.async_connected_request != null)
        {
            Persistence.ConnectedPlayer = tIn.async_connected_request.player;
            if (m_IsProgramSession)
            {
                MonoSingleton<ConnectionManager>.Instance.Connected = true;
                Dispatch(EGlobalEvent.OnAsyncConnectedEvent);
                Dispatch(EGlobalEvent.OnUserIsConnected);
            }
        }
        else if (tIn.buddy_list_request != null && m_IsProgramSession)
        {
            List<AsmodeePlayer> tFriends = MonoSingleton<GameManager>.Instance.GameInfo.Friends;
            tFriends.Clear();
            foreach (Buddy tBuddy in tIn.buddy_list_request.buddy_list.buddy)
            {
                tFriends.Add(new AsmodeePlayer(new Player { w_w_w_id = tBuddy.buddy_id, name = tBuddy.login }) { Presence = (EPlayerPresence)tBuddy.status });
            }
            if (OnReceiveFriendListOnlineEvent != null)
            {
                OnReceiveFriendListOnlineEvent();
            }
            Dispatch(EGlobalEvent.OnFriendChanged);
        }
        else if (tIn.game_created_request != null)
        {
            GameCreatedRequest tGame = tIn.game_created_request;
            Player tInviter = tGame.players.Find(p => p.w_w_w_id == tGame.invited_by);
            if (tInviter != null)
            {
                if (OnReceiveGameInvite != null)
                {
                    OnReceiveGameInvite(tGame.details, tInviter);
                }
                return;
            }
            Persistence.CurrentGameDetails = tGame.details;
            Persistence.ConnectedPlayer = tGame.players.Find(p => p.id == tGame.local_player_id);
            if (m_IsProgramSession)
            {
                tGame.players.ForEach(Seat);
            }
        }
        else if (tIn.new_player_request != null && Persistence.CurrentGameDetails != null)
        {
            Player tPlayer = tIn.new_player_request.player;
            if (GetPlayerWithWWWId(tPlayer.w_w_w_id) == null)
            {
                Persistence.CurrentGameDetails.players.Add(tPlayer);
            }
            if (m_IsProgramSession)
            {
                Seat(tPlayer);
                MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnPlayerJoinedLobby, tPlayer);
            }
        }
        else if (tIn.action_required_request != null && IsCurrentGame(tIn.action_required_request.game_id))
        {
            Dispatch(EGlobalEvent.OnMatchMakingLobbyFull);
        }
        else if (tIn.client_data_request != null && IsCurrentGame(tIn.client_data_request.game_id))
        {
            m_GameStarted = true;
            if (m_IsProgramSession && MonoSingleton<GameManager>.Instance.GameInfo.IsOnline)
            {
                MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState.ReceiveMessage(tIn.client_data_request.data);
            }
        }
        else if (tIn.client_chat_request != null)
        {
            ClientChatRequest tChat = tIn.client_chat_request;
            ChatHistoryEntry tEntry = new ChatHistoryEntry { from = tChat.sender.name, text = tChat.text, player_id = tChat.sender.w_w_w_id };
            (tChat.game_id != 0L ? InGameChatMessages : MainLobbyChatMessages).Add(tEntry);
            if (m_IsProgramSession)
            {
                MonoSingleton<GenericEventManager>.Instance.Dispatch(tChat.game_id != 0L ? EGlobalEvent.OnGameChatMessage : EGlobalEvent.OnLobbyChatMessage, tEntry);
            }
        }
        else if (tIn.client_chat_history_request != null)
        {
            (tIn.client_chat_history_request.game_id != 0L ? InGameChatMessages : MainLobbyChatMessages).AddRange(tIn.client_chat_history_request.entry);
        }
        else if (tIn.game_observed_request != null)
        {
            m_IncomingGames.Add(tIn.game_observed_request.game_status);
        }
        else if (tIn.game_status_report_request != null)
        {
            CurrentUserAllGameList = new List<StatusReport>(m_IncomingGames);
            CurrentInProgressUserGameList = m_IncomingGames.FindAll(g => g.status == GameStatus.IN_PROGRESS);
            m_IncomingGames.Clear();
            Dispatch(EGlobalEvent.OnReceiveUserGameList);
        }
        else if (tIn.invitation_answered_request != null && m_IsProgramSession)
        {
            MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnDeclineInvite, tIn.invitation_answered_request);
        }
    }

    /// <summary>A seat of the current game in GameInfo, played at this device or from afar.</summary>
    void Seat(Player aPlayer)
    {
        CarcGameInfo tInfo = MonoSingleton<GameManager>.Instance.GameInfo;
        if (tInfo.GetPlayerWithWWWId(aPlayer.w_w_w_id) == null)
        {
            CarcPlayer tPlayer = new CarcPlayer(aPlayer) { Agent = new HumanAgent() };
            tPlayer.TotalTime = tPlayer.RemainingTime = TimeSpan.FromSeconds(Persistence.CurrentGameDetails.configuration.timeout);
            tInfo.AddPlayer(tPlayer);
        }
    }

    void Dispatch(EGlobalEvent aEvent)
    {
        if (m_IsProgramSession)
        {
            MonoSingleton<GenericEventManager>.Instance.Dispatch(aEvent);
        }
    }
}
