// Stand-in for the online game server. It is not a rebuilt server: a plain in-process stand-in
// that the client sessions (DowManager) talk to with the protocol's requests, each a Packet whose
// Message carries one sub-request, written and read with the SoldeLix model. It signs players in
// by name, seats them in two-seat public games (matched by clock) or in private games with the
// friends they invite, delivers invitations and their answers, relays game data and chat (keeping
// the histories), keeps each user's game list, buddy lists and each player's awards (these in a
// file per account in the save folder, across program starts).
using System.Collections.Generic;
using System.IO;
using com.zenmerix;
using com.zenmerix.async;

public class DowServer
{
    public const int PUBLIC_GAME_SEATS = 2;

    class ServerGame
    {
        public GameDetails Details = new GameDetails();
        public GameStatus Status = GameStatus.IDLE;
        public List<int> Joined = new List<int>();
        public List<int> Forfeiters = new List<int>();
        public List<int> Left = new List<int>();
        public List<byte[]> Data = new List<byte[]>();
        public List<ChatHistoryEntry> Chat = new List<ChatHistoryEntry>();
        public int Timeout;
    }

    static readonly SoldeLix s_Model = new SoldeLix();
    static DowServer s_Instance;

    readonly Dictionary<string, Player> m_Accounts = new Dictionary<string, Player>();
    readonly Dictionary<int, DowManager> m_Sessions = new Dictionary<int, DowManager>();
    readonly Dictionary<int, List<int>> m_Buddies = new Dictionary<int, List<int>>();
    readonly Dictionary<int, List<string>> m_Awards = new Dictionary<int, List<string>>();
    readonly List<ServerGame> m_Games = new List<ServerGame>();
    readonly List<ChatHistoryEntry> m_LobbyChat = new List<ChatHistoryEntry>();
    readonly HashSet<int> m_MainLobby = new HashSet<int>();

    /// <summary>The server of this process; a new one starts with the program's first session.</summary>
    public static DowServer Instance
    {
        get { return s_Instance ?? (s_Instance = new DowServer()); }
    }

    public static void Restart()
    {
        s_Instance = new DowServer();
    }

    public int OnlinePlayers
    {
        get { return m_Sessions.Count; }
    }

    public static byte[] Write(object aValue)
    {
        MemoryStream tStream = new MemoryStream();
        s_Model.Serialize(tStream, aValue);
        return tStream.ToArray();
    }

    public static T Read<T>(byte[] aBytes)
    {
        return (T)s_Model.Deserialize(new MemoryStream(aBytes), null, typeof(T));
    }

    /// <summary>Makes aFirst and aSecond buddies of each other (the account side of a friendship).</summary>
    public void AddBuddies(string aFirst, string aSecond)
    {
        Player tFirst = Account(aFirst), tSecond = Account(aSecond);
        Buddies(tFirst.w_w_w_id).Add(tSecond.w_w_w_id);
        Buddies(tSecond.w_w_w_id).Add(tFirst.w_w_w_id);
        SendBuddies(tFirst.w_w_w_id);
        SendBuddies(tSecond.w_w_w_id);
    }

    #region awards (the web service's award calls)
    public List<string> GetAwards(int aWWWId)
    {
        List<string> tAwards;
        if (!m_Awards.TryGetValue(aWWWId, out tAwards))
        {
            m_Awards[aWWWId] = tAwards = File.Exists(AwardsFile(aWWWId)) ? new List<string>(File.ReadAllLines(AwardsFile(aWWWId))) : new List<string>();
        }
        return tAwards;
    }

    /// <summary>Keeps the account's awards for the next program start.</summary>
    public void SaveAwards(int aWWWId)
    {
        File.WriteAllLines(AwardsFile(aWWWId), GetAwards(aWWWId));
    }

    string AwardsFile(int aWWWId)
    {
        return Path.Combine(MonoSingleton<IglooSaveGameManager>.Instance.SaveFolder, "ServerAwards-" + AccountById(aWWWId).name + ".txt");
    }
    #endregion

    public void Receive(DowManager aFrom, byte[] aPacket)
    {
        Message tIn = Read<Packet>(aPacket).payload;
        Player tMe = aFrom.Persistence.ConnectedPlayer;
        // A request about a game the server does not hold changes nothing.
        long? tGameId = tIn.invitation_accepted_request != null ? tIn.invitation_accepted_request.table_id : tIn.invitation_answered_request != null ? tIn.invitation_answered_request.game_id
            : tIn.multicast_data_request != null ? tIn.multicast_data_request.game_id : tIn.start_observe_game_request != null ? tIn.start_observe_game_request.game_id
            : tIn.disengage_game_request != null ? tIn.disengage_game_request.offer_id : (long?)null;
        if (tGameId != null && (GetGame(tGameId.Value) == null || Seat(GetGame(tGameId.Value), tMe.w_w_w_id) == null))
        {
            return;
        }
        if (tIn.async_auth_request != null)
        {
            Player tAccount = Account(tIn.async_auth_request.name);
            m_Sessions[tAccount.w_w_w_id] = aFrom;
            m_MainLobby.Add(tAccount.w_w_w_id);
            Send(tAccount.w_w_w_id, new Message { async_connected_request = new AsyncConnectedRequest { player = Copy(tAccount, 0) } });
            SendBuddies(tAccount.w_w_w_id);
            ClientChatHistoryRequest tHistory = new ClientChatHistoryRequest();
            tHistory.entry.AddRange(m_LobbyChat);
            Send(tAccount.w_w_w_id, new Message { client_chat_history_request = tHistory });
        }
        else if (tIn.engage_game_request != null)
        {
            int tTimeout = tIn.engage_game_request.turn_timeout;
            ServerGame tGame = m_Games.Find(g => !g.Details.configuration.@private && g.Status == GameStatus.IDLE && g.Timeout == tTimeout && g.Details.players.Count < PUBLIC_GAME_SEATS);
            if (tGame == null)
            {
                tGame = NewGame(new GameConfiguration { timeout = tTimeout }, tTimeout);
            }
            tGame.Details.players.Add(Copy(tMe, tGame.Details.players.Count + 1));
            Join(tGame, tMe.w_w_w_id);
        }
        else if (tIn.engage_game_with_friends_request != null)
        {
            EngageGameWithFriendsRequest tRequest = tIn.engage_game_with_friends_request;
            ServerGame tGame = NewGame(tRequest.configuration, tRequest.turn_timeout);
            tGame.Status = GameStatus.IN_PROGRESS;
            tGame.Details.players.Add(Copy(tMe, 1));
            foreach (int tFriend in tRequest.friends)
            {
                tGame.Details.players.Add(Copy(AccountById(tFriend), tGame.Details.players.Count + 1));
            }
            Join(tGame, tMe.w_w_w_id);
            foreach (int tFriend in tRequest.friends)
            {
                Send(tFriend, new Message { game_created_request = Created(tGame, tFriend, tMe.w_w_w_id) });
            }
        }
        else if (tIn.invitation_accepted_request != null)
        {
            Join(GetGame(tIn.invitation_accepted_request.table_id), tMe.w_w_w_id);
        }
        else if (tIn.invitation_answered_request != null)
        {
            ServerGame tGame = GetGame(tIn.invitation_answered_request.game_id);
            tGame.Left.Add(Seat(tGame, tMe.w_w_w_id).id);
            tGame.Status = GameStatus.ABORTED;
            SendToGame(tGame, tMe.w_w_w_id, new Message { invitation_answered_request = tIn.invitation_answered_request });
        }
        else if (tIn.multicast_data_request != null)
        {
            MulticastDataRequest tData = tIn.multicast_data_request;
            ServerGame tGame = GetGame(tData.game_id);
            tGame.Status = GameStatus.IN_PROGRESS;
            tGame.Data.Add(tData.data);
            foreach (Player tPlayer in tGame.Details.players)
            {
                if (tData.recipient_ids.Contains(tPlayer.id))
                {
                    Send(tPlayer.w_w_w_id, new Message { client_data_request = new ClientDataRequest { game_id = tData.game_id, data = tData.data, sender = Seat(tGame, tMe.w_w_w_id) } });
                }
            }
        }
        else if (tIn.multicast_chat_request != null)
        {
            MulticastChatRequest tChat = tIn.multicast_chat_request;
            ServerGame tGame = tChat.game_id != 0 ? GetGame(tChat.game_id) : null;
            ChatHistoryEntry tEntry = new ChatHistoryEntry { from = tMe.name, text = tChat.text, player_id = tMe.w_w_w_id, timestamp = System.DateTime.UtcNow.Ticks };
            (tGame != null ? tGame.Chat : m_LobbyChat).Add(tEntry);
            Message tOut = new Message { client_chat_request = new ClientChatRequest { game_id = tChat.game_id, text = tChat.text, sender = tMe } };
            foreach (int tId in tGame != null ? tGame.Joined : new List<int>(m_MainLobby))
            {
                Send(tId, tOut);
            }
        }
        else if (tIn.whats_new_pussycat_request != null)
        {
            foreach (ServerGame tGame in m_Games)
            {
                if (Seat(tGame, tMe.w_w_w_id) != null)
                {
                    Send(tMe.w_w_w_id, new Message { game_observed_request = new GameObservedRequest { game_id = tGame.Details.game_id, status = GameObservedRequest.Status.OK, game_status = Report(tGame) } });
                }
            }
            Send(tMe.w_w_w_id, new Message { game_status_report_request = new GameStatusReportRequest() });
        }
        else if (tIn.start_observe_game_request != null)
        {
            ServerGame tGame = GetGame(tIn.start_observe_game_request.game_id);
            tGame.Joined.Remove(tMe.w_w_w_id);
            tGame.Joined.Add(tMe.w_w_w_id);
            tGame.Left.Remove(Seat(tGame, tMe.w_w_w_id).id);
            Send(tMe.w_w_w_id, new Message { game_created_request = Created(tGame, tMe.w_w_w_id, 0) });
            foreach (byte[] tData in tGame.Data)
            {
                Send(tMe.w_w_w_id, new Message { client_data_request = new ClientDataRequest { game_id = tGame.Details.game_id, data = tData } });
            }
            ClientChatHistoryRequest tHistory = new ClientChatHistoryRequest { game_id = tGame.Details.game_id };
            tHistory.entry.AddRange(tGame.Chat);
            Send(tMe.w_w_w_id, new Message { client_chat_history_request = tHistory });
        }
        else if (tIn.disengage_game_request != null)
        {
            ServerGame tGame = GetGame(tIn.disengage_game_request.offer_id);
            Player tSeat = Seat(tGame, tMe.w_w_w_id);
            tGame.Joined.Remove(tMe.w_w_w_id);
            if (tGame.Status != GameStatus.IDLE)
            {
                tGame.Left.Add(tSeat.id);
            }
            else if (tGame.Details.configuration.@private)
            {
                tGame.Status = GameStatus.ABORTED;
            }
            else
            {
                tGame.Details.players.Remove(tSeat);
            }
        }
        else if (tIn.enter_lobby_request != null)
        {
            m_MainLobby.Add(tMe.w_w_w_id);
        }
        else if (tIn.exit_lobby_request != null)
        {
            m_MainLobby.Remove(tMe.w_w_w_id);
        }
    }
    
    #region games and players
    Player Account(string aName)
    {
        Player tAccount;
        if (!m_Accounts.TryGetValue(aName, out tAccount))
        {
            m_Accounts[aName] = tAccount = new Player { name = aName, w_w_w_id = 1000 + m_Accounts.Count, karma = 100, rank_score = 1000 };
        }
        return tAccount;
    }

    Player AccountById(int aWWWId)
    {
        foreach (Player tAccount in m_Accounts.Values)
        {
            if (tAccount.w_w_w_id == aWWWId)
            {
                return tAccount;
            }
        }
        return null;
    }

    /// <summary>The account's player as seated in a game: its id is the seat number (0 outside a game).</summary>
    static Player Copy(Player aPlayer, int aSeat)
    {
        return new Player { name = aPlayer.name, id = aSeat, w_w_w_id = aPlayer.w_w_w_id, karma = aPlayer.karma, rank_score = aPlayer.rank_score };
    }

    List<int> Buddies(int aWWWId)
    {
        List<int> tBuddies;
        if (!m_Buddies.TryGetValue(aWWWId, out tBuddies))
        {
            m_Buddies[aWWWId] = tBuddies = new List<int>();
        }
        return tBuddies;
    }

    void SendBuddies(int aWWWId)
    {
        BuddyListRequest tList = new BuddyListRequest { list = BuddyListRequest.Kind.BUDDY, buddy_list = new BuddyList() };
        foreach (int tBuddy in Buddies(aWWWId))
        {
            tList.buddy_list.buddy.Add(new Buddy { buddy_id = tBuddy, login = AccountById(tBuddy).name, status = m_Sessions.ContainsKey(tBuddy) ? 1 : 0 });
        }
        Send(aWWWId, new Message { buddy_list_request = tList });
    }

    ServerGame NewGame(GameConfiguration aConfiguration, int aTimeout)
    {
        ServerGame tGame = new ServerGame { Timeout = aTimeout };
        tGame.Details.game_id = m_Games.Count + 1;
        tGame.Details.configuration = aConfiguration;
        m_Games.Add(tGame);
        return tGame;
    }

    ServerGame GetGame(long aGameId)
    {
        return m_Games.Find(g => g.Details.game_id == aGameId);
    }

    static Player Seat(ServerGame aGame, int aWWWId)
    {
        return aGame.Details.players.Find(p => p.w_w_w_id == aWWWId);
    }

    static GameCreatedRequest Created(ServerGame aGame, int aWWWId, int aInvitedBy)
    {
        GameCreatedRequest tCreated = new GameCreatedRequest { game_id = aGame.Details.game_id, local_player_id = Seat(aGame, aWWWId).id, invited_by = aInvitedBy, details = aGame.Details };
        tCreated.players.AddRange(aGame.Details.players);
        return tCreated;
    }

    /// <summary>
    /// Seats a player: they get the game, everyone seated hears of them, and once every seat has
    /// joined the game asks for its first action.
    /// </summary>
    void Join(ServerGame aGame, int aWWWId)
    {
        aGame.Joined.Add(aWWWId);
        Send(aWWWId, new Message { game_created_request = Created(aGame, aWWWId, 0) });
        SendToGame(aGame, -1, new Message { new_player_request = new NewPlayerRequest { player = Seat(aGame, aWWWId) } });
        int tSeats = aGame.Details.configuration.@private ? aGame.Details.players.Count : PUBLIC_GAME_SEATS;
        if (aGame.Joined.Count == tSeats)
        {
            ActionRequiredRequest tAction = new ActionRequiredRequest { game_id = aGame.Details.game_id };
            tAction.players.AddRange(aGame.Details.players);
            SendToGame(aGame, -1, new Message { action_required_request = tAction });
        }
    }

    StatusReport Report(ServerGame aGame)
    {
        StatusReport tReport = new StatusReport { game_id = aGame.Details.game_id, status = aGame.Status, configuration = aGame.Details.configuration };
        tReport.players.AddRange(aGame.Details.players);
        tReport.forfeiters.AddRange(aGame.Forfeiters);
        tReport.left_players.AddRange(aGame.Left);
        foreach (Player tPlayer in aGame.Details.players)
        {
            tReport.clock.Add(new StatusReport.PlayerClock { player_id = tPlayer.id, clock = new GameClock { remaining = aGame.Timeout * 1000L } });
        }
        return tReport;
    }

    void SendToGame(ServerGame aGame, int aExceptWWWId, Message aMessage)
    {
        foreach (int tId in aGame.Joined.ToArray())
        {
            if (tId != aExceptWWWId)
            {
                Send(tId, aMessage);
            }
        }
    }

    void Send(int aWWWId, Message aMessage)
    {
        DowManager tSession;
        if (m_Sessions.TryGetValue(aWWWId, out tSession))
        {
            tSession.Receive(Write(new Packet { payload = aMessage }));
        }
    }
    #endregion
}
