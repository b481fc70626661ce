using System.Collections.Generic;
using RentaBex.WelviNor.Allalor.Domain.Message;

/// <summary>
/// The last game set-up screen: it goes back to the options and starts the game that
/// GameManager.GameInfo holds, takes a seat in a public online game or engages a game with the
/// friends seated.
/// </summary>
public class GameOverviewScreen : GameCreationBaseScreen
{
    protected override void Start()
    {
        base.Start();
        m_PreviousScreen = m_InitInfo.IsOnlineGame ? EScreen.OnlineGameplayOptionsScreen : EScreen.GameplayOptionsScreen;
    }

    protected override void OnNavigateNextScreen()
    {
        SaveGamePrefs();
        if (m_InitInfo.IsOnlineGame && !m_InitInfo.IsPrivateGame)
        {
            // A public online game: a seat at the chosen game length, then the lobby, which seats
            // the players the server matches.
            MonoSingleton<GameManager>.Instance.GameInfo.RemoveAllPlayer();
            MonoSingleton<AsmodeeManager>.Instance.DowManager.EngageGame(MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs.m_OnlineGameDuration);
            ShowScreenAndCloseCurrent(EScreen.MatchmakingLobbyScreen, true, m_InitInfo, true);
            return;
        }
        if (m_InitInfo.IsOnlineGame)
        {
            // A game with friends: its start (versions, options, colours, deck and the seats as
            // the server numbers them, the host first and then the friends in seat order) goes
            // with the configuration; the server seats everyone and invites the friends, and the
            // lobby waits for them.
            CarcGameInfo tInfo = MonoSingleton<GameManager>.Instance.GameInfo;
            com.zenmerix.Player tMe = MonoSingleton<AsmodeeManager>.Instance.DowManager.GetMyPlayer();
            List<AsmodeePlayer> tFriends = new List<AsmodeePlayer>();
            for (int i = 0; i < GameManager.MAX_PLAYERS; i++)
            {
                if (tInfo.GetPlayerAtIndex(i) != null && tInfo.GetFriend(tInfo.GetPlayerAtIndex(i).WWWPlayerID) != null)
                {
                    tFriends.Add(tInfo.GetPlayerAtIndex(i));
                }
            }
            tInfo.RemoveAllPlayer();
            tInfo.AddPlayer(ECreatePlayerType.None, tMe.name, 1, tMe.w_w_w_id, 0);
            for (int i = 0; i < tFriends.Count; i++)
            {
                tInfo.AddPlayer(ECreatePlayerType.None, tFriends[i].Name, i + 2, tFriends[i].WWWPlayerID, i + 1);
            }
            tInfo.IsPrivate = true;
            tInfo.CarcGameState.MakeEventVersion();
            tInfo.CarcGameState.StartColorAssignment();
            MonoSingleton<TileManager>.Instance.CreateGameTiles(tInfo.GameVersions);
            tInfo.CarcGameState.SendStartGame(false);
            m_InitInfo.Configuration.data = CarcGameState.WriteMessage(new Message(tInfo.CarcGameState.GetBaseState(), MessageType.GameStarted), tInfo.CarcGameState.Events);
            tInfo.RemoveAllPlayer();
            MonoSingleton<AsmodeeManager>.Instance.DowManager.EngageGameWithFriends(tFriends.ConvertAll(p => p.WWWPlayerID), m_InitInfo.Configuration);
            ShowScreenAndCloseCurrent(EScreen.MatchmakingLobbyScreen, true, m_InitInfo, true);
            return;
        }
        MonoSingleton<GameManager>.Instance.LoadGame();
    }
}
