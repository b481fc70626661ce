/*
 * Runs the options menu: it shows the build version, cleans up the screen stack when opened, and
 * sends each button to another screen. Start launches the Wait_CleanScreen coroutine. CleanScreen
 * makes sure a background screen exists and then removes every screen except the background, top
 * bar, options and news screens. Each navigation handler logs a screen event and hands off through
 * ShowScreenAndCloseCurrent inside OnSecureClick.
 */
using System;
using System.Collections.Generic;
using allalor.screenmanager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class OptionScreen : BaseScreen
{
    #region Inspector
    public GameObject m_SupportButton = null;
    #endregion
    #region UI
    public TextMeshProUGUI m_VersionText = null;
    #endregion
    
    private bool m_LeftApplication = false;


    protected override void Awake()
    {
        base.Awake();
        // Joins version and revision after a "v." prefix, with a dot between them.
        m_VersionText.text = "v." + BuildInfoManager.Instance.Version + "." + BuildInfoManager.Instance.Revision;
    }

    void Start()
    {
        StartCoroutine(Wait_CleanScreen());
    }

    protected override void CleanScreen()
    {
        base.CleanScreen();

        // The background is attached first if missing, so the removal below, which keeps it,
        // leaves one in place.
        if (!MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.BackGround))
        {
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.BackGround, EScreen.None, null, true);
        }
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(new List<EScreen>() { EScreen.BackGround, EScreen.TopBarScreen, EScreen.OptionScreen, EScreen.NewsScreen });
    }


    #region Button Methods
    public void OnBackClick()
    {
        OnSecureClick(() =>
        {
            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.OptionScreen, EScreen.MainMenuScreen, AmplitudeNavAction.back, AmplitudeOtherAction.not_applicable);
            // Back is the only handler here that passes false for the second and last arguments.
            ShowScreenAndCloseCurrent(EScreen.MainMenuScreen, false, null, false);
        });
    }

    public void OnLegalClick()
    {
        OnSecureClick(() =>
        {
            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.OptionScreen, EScreen.LegalScreen, AmplitudeNavAction.legal, AmplitudeOtherAction.not_applicable);
            ShowScreenAndCloseCurrent(EScreen.LegalScreen, true, null, true);
        });
    }

    public void OnRuleClick()
    {
        OnSecureClick(() =>
        {
            RuleScreenInfos lScreenInfos = new RuleScreenInfos();

            // Opens the main rules with m_JustCloseScreen false and no close callback, unlike the
            // expansion screen's rules button.
            lScreenInfos.m_ExpansionOpen = ERulesType.MainRules;
            lScreenInfos.m_JustCloseScreen = false;

            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.OptionScreen, EScreen.RulesScreen, AmplitudeNavAction.how_to_play, AmplitudeOtherAction.not_applicable);
            ShowScreenAndCloseCurrent(EScreen.RulesScreen, true, lScreenInfos, true);
        });
    }

    public void OnSettingClick()
    {
        OnSecureClick(() =>
        {
            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.OptionScreen, EScreen.SettingScreen, AmplitudeNavAction.settings, AmplitudeOtherAction.not_applicable);
            ShowScreenAndCloseCurrent(EScreen.SettingScreen, true, null, true);
        });
    }

    public void OnSupportClick()
    {
        // Without a connection the support page is not opened, and a no-connection popup with an
        // OK button is shown instead. Unlike the other handlers, this one does not go through
        // OnSecureClick.
        if (ConnectionManager.Instance.Connected)
        {
            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.OptionScreen, AmplitudeScreen.not_applicable, AmplitudeNavAction.support, AmplitudeOtherAction.open_helpshift_link_page);
            Application.OpenURL("https://support.example/a/carcassonne/");
        }
        else
        {
            GenericPopup.Show("CARC_ERROR_MAIN_MENU_POPUP_NO_CONNECTION", ELocalizationSection.Error_msg, GenericPopup.EPopupButtons.Ok, null);
        }
    }

    public void OnRulesNTutorialsClick()
    {
        OnSecureClick(() =>
        {
            // Logs the same how_to_play action as the rules button, but leads to the combined
            // rules and tutorials screen.
            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.OptionScreen, EScreen.RulesAndTutorialScreen, AmplitudeNavAction.how_to_play, AmplitudeOtherAction.not_applicable);
            ShowScreenAndCloseCurrent(EScreen.RulesAndTutorialScreen, true, null, true);
        });
    }
    #endregion
}
