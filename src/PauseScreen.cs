using allalor.screenmanager;

/// <summary>
/// The in-game pause menu that the HUD opens: continue the game, or quit to the main menu (a local
/// game is saved first, an online game left on the server, so that either can be resumed).
/// </summary>
public class PauseScreen : BaseScreen
{
    #region Button Methods
    public void OnContinueClick()
    {
        OnSecureClick(Close);
    }

    public void OnQuitClick()
    {
        OnSecureClick(() =>
        {
            // As when a game is left for a private game: saved, then no longer the current save.
            MonoSingleton<GameManager>.Instance.SaveLocalGame();
            MonoSingleton<IglooSaveGameManager>.Instance.CurrentSaveGame = null;
            // As when a game ends on an error: the server's game is left, then the game scene.
            MonoSingleton<AsmodeeManager>.Instance.DowManager.QuitLobbyOrGame();
            MonoSingleton<GameManager>.Instance.QuitGame(EScreen.MainMenuScreen);
        });
    }
    #endregion
}
