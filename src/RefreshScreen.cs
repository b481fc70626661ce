using allalor.screenmanager;

/// <summary>
/// Attached after the main menu on online errors, and the private lobby's way back: it brings the
/// main menu back when none is attached, then closes.
/// </summary>
public class RefreshScreen : BaseScreen
{
    void Start()
    {
        if (!MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.MainMenuScreen))
        {
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MainMenuScreen);
        }
        Close();
    }
}
