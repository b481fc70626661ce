/// <summary>
/// The last game set-up screen: it goes back to the options and starts the game that
/// GameManager.GameInfo holds, or takes a seat in a public online game.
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
        MonoSingleton<GameManager>.Instance.LoadGame();
    }
}
