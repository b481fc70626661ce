using allalor.screenmanager;

/// <summary>
/// The online menu: a public game, a game with friends, the main lobby's chat, and back to the
/// main menu. The lobby goes back to it.
/// </summary>
public class MultiplayerMenuScreen : BaseScreen
{
    #region Button Methods
    public void OnPublicGameClick()
    {
        OnSecureClick(() => NewOnlineGame(false));
    }

    public void OnPrivateGameClick()
    {
        OnSecureClick(() => NewOnlineGame(true));
    }

    /// <summary>The lobby as the main lobby's chat; its back returns here.</summary>
    public void OnChatClick()
    {
        OnSecureClick(() =>
        {
            MatchmakingLobbyScreen lLobby = MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MatchmakingLobbyScreen, Screen) as MatchmakingLobbyScreen;
            lLobby.SetIsChat();
            Close();
        });
    }

    public void OnBackClick()
    {
        OnSecureClick(() => ShowScreenAndCloseCurrent(EScreen.MainMenuScreen));
    }
    #endregion

    /// <summary>
    /// A new online game: the game info starts anew as an online game (a private game left over
    /// from an earlier setup is cleared), then the setup starts with the player selection.
    /// </summary>
    void NewOnlineGame(bool aPrivate)
    {
        MonoSingleton<GameManager>.Instance.GameInfo.Reset("GameManager");
        MonoSingleton<GameManager>.Instance.GameInfo.IsOnline = true;
        ShowScreenAndCloseCurrent(EScreen.PlayerSelectionScreen, false, new GameCreationInfo { IsOnlineGame = true, IsPrivateGame = aPrivate }, true);
    }
}
