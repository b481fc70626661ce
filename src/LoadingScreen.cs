using allalor.screenmanager;

/// <summary>
/// Covers the screen while a game or the menu loads.
/// </summary>
public class LoadingScreen : BaseScreen
{
}
