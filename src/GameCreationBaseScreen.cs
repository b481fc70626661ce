using allalor.screenmanager;

/// <summary>
/// Base of the game set-up screens: each loads its choices from the saved preferences, saves them
/// when left, and leads to its previous or next set-up screen with the same creation info.
/// </summary>
public class GameCreationBaseScreen : BaseScreen
{
    protected EScreen m_PreviousScreen = EScreen.MainMenuScreen;
    protected EScreen m_NextScreen = EScreen.None;
    protected GameCreationInfo m_InitInfo = new GameCreationInfo();

    public override void SetInfos(object aInfos)
    {
        GameCreationInfo aInitInfo = aInfos as GameCreationInfo;
        if (aInitInfo != null)
        {
            m_InitInfo = aInitInfo;
        }
    }

    protected virtual void Start()
    {
        LoadGamePrefs();
    }

    protected virtual void LoadGamePrefs()
    {
    }

    protected virtual void SaveGamePrefs()
    {
    }

    protected virtual void OnNavigatePreviousScreen()
    {
        SetAmplitude(AmplitudeNavAction.back);
        ShowScreenAndCloseCurrent(m_PreviousScreen, false, m_InitInfo, true);
    }

    protected virtual void OnNavigateNextScreen()
    {
        SaveGamePrefs();
        ShowScreenAndCloseCurrent(m_NextScreen, true, m_InitInfo, true);
    }

    public void OnPreviousClick()
    {
        OnSecureClick(OnNavigatePreviousScreen);
    }

    public void OnNextClick()
    {
        OnSecureClick(OnNavigateNextScreen);
    }

    protected void SetAmplitude(AmplitudeNavAction aAction)
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, Screen, aAction, AmplitudeOtherAction.not_applicable);
    }
}
