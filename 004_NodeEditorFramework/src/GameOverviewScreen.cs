/// <summary>
/// The last game set-up screen: it goes back to the options and starts the game that
/// GameManager.GameInfo holds.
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
        MonoSingleton<GameManager>.Instance.LoadGame();
    }
}
