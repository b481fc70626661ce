/*
 * Presents one expansion to the player and routes the player's choice from there. SelectExpansion
 * stores the version in m_ExpansionSelected and fills the screen from the store item, the
 * expansion icon and the purchase save data. Every button handler then reads that stored version,
 * so SelectExpansion has to run before any click. Awake must run first too, because it adds the
 * AutoLocalizationTMP components that UpdateVisual fetches with GetComponent. Buy moves to the
 * store, Rules opens the rules screen, Tutorial asks for confirmation and loads a tutorial, and
 * Dismiss closes the screen and updates the main menu's list of expansions still to show.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using allalor.screenmanager;

public class NewDLCScreen : BaseScreen
{

    #region public members
    public Image m_SquareImage;
    public Image m_ShieldImage;

    public TextMeshProUGUI m_ExpTitleText;
    public TextMeshProUGUI m_ExpDescText;

    public Button m_BuyBtn;
    public Button m_TutoBtn;
    #endregion


    #region protected members
    /// <summary>
    /// Set to true when OnRulesClick opens the rules screen, and back to false by that screen's
    /// close callback.
    /// </summary>
    protected bool m_RulesIsDisplay = false;

    #endregion
    #region Properties
    /// <summary>
    /// Written only by SelectExpansion; the buy, rules, tutorial and dismiss handlers all act on
    /// this value.
    /// </summary>
    public EGameVersion m_ExpansionSelected { get; protected set; }
    #endregion

    protected override void Awake()
    {
        base.Awake();
        // Each text gets its own AutoLocalizationTMP here. UpdateVisual later fetches it with
        // GetComponent to set new keys, so without these lines that lookup would find nothing.
        m_ExpTitleText.gameObject.AddComponent<AutoLocalizationTMP>();
        m_ExpDescText.gameObject.AddComponent<AutoLocalizationTMP>();
    }

    #region Public Methods
    public void SelectExpansion(EGameVersion aExpansion)
    {
        m_ExpansionSelected = aExpansion;
        UpdateVisual(m_ExpansionSelected);
        // Only the versions whose tutorial click acts show the button; any other value, including
        // ones not listed, falls to default and hides it.
        switch (aExpansion)
        {
            default:
            case EGameVersion.Abbot:
            case EGameVersion.River:
                m_TutoBtn.gameObject.SetActive(false);
                break;
            case EGameVersion.Classic:
            case EGameVersion.InnsAndCathedrals:
            case EGameVersion.TradersAndBuilders:
                m_TutoBtn.gameObject.SetActive(true);
                break;
        }

    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Fills the screen from three sources for the same version: the store item gives the square
    /// image and the title and description keys, the expansion data map gives the corner icon, and
    /// the purchase save data decides whether buying is still possible.
    /// </summary>
    private void UpdateVisual(EGameVersion aExpansion)
    {
        IAPStoreData lIAPStoreData = IglooSaveGameManager.Instance.DataIAPStore;
        StoreItem lStoreItemDLC = CarcaStoreDataManager.Instance.GetStoreItem(aExpansion);
        // load visual square on button
        Sprite imgSprite = lStoreItemDLC.Img;
        m_SquareImage.sprite = imgSprite;

        // load visual faction on top right corner
        Sprite lShieldSprite = GameManager.Instance.ExpansionDataMap.GetExpansionIcon(aExpansion);
        m_ShieldImage.sprite = lShieldSprite;

        // load title / desc
        m_ExpTitleText.gameObject.GetComponent<AutoLocalizationTMP>().SetNewKey(lStoreItemDLC.TitleKey, ELocalizationSections.ESections.UI_HUD);
        m_ExpDescText.gameObject.GetComponent<AutoLocalizationTMP>().SetNewKey(lStoreItemDLC.DescKey, ELocalizationSections.ESections.UI_HUD);

        //check double buy
        m_BuyBtn.interactable = !lIAPStoreData.IsBuy(aExpansion);
    }
    #endregion
    #region Buttons methods

    public void OnBuyClick()
    {
        OnSecureClick(() =>
        {
            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, Screen, EScreen.StoreScreen, AmplitudeNavAction.shop, AmplitudeOtherAction.not_applicable);
            MonoSingleton<AmplitudeManager>.Instance.ShopStart(AmplitudeShopEntryPoint.purchasable_item, m_ExpansionSelected);

            // The store screen receives a two-element array: the selected version first, then
            // true.
            object[] parameter = new object[2];
            parameter[0] = m_ExpansionSelected;
            parameter[1] = true;

            // Both this screen and the main menu are removed before the store screen is attached
            // with MainMenuScreen as its second argument.
            MonoSingleton<ScreenManager>.Instance.RemoveScreen(EScreen.NewDLCScreen);
            MonoSingleton<ScreenManager>.Instance.RemoveScreen(EScreen.MainMenuScreen);
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.StoreScreen, EScreen.MainMenuScreen, parameter, true);
        });
    }

    public void OnRulesClick()
    {
        // Maps the stored version to the rules section to open.
        ERulesType lRuleMode = RulesScreen.ConvertGameVersionToRuleType(m_ExpansionSelected);

        RuleScreenInfos lScreenInfos = new RuleScreenInfos();
        lScreenInfos.m_ExpansionOpen = lRuleMode;
        // This asks the rules screen to just close and to call back here when it does, unlike the
        // options menu, which passes false and no callback.
        lScreenInfos.m_JustCloseScreen = true;
        lScreenInfos.m_CallbackClose = delegate
        {
            // The close callback undoes the last two steps of OnRulesClick: cameras back on and
            // the flag cleared.
            EnableScreenCameras();
            m_RulesIsDisplay = false;
        };


        // Every screen except the background and the top bar is removed before the rules screen is
        // attached.
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(new List<EScreen>() { EScreen.BackGround, EScreen.TopBarScreen });
        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.RulesScreen, EScreen.MainMenuScreen, lScreenInfos, true);

        m_RulesIsDisplay = true;
        // Cameras are turned off only after the rules screen is attached, and they stay off until
        // its close callback runs.
        DisableScreenCameras();
    }

    public void OnTutorialClick()
    {
        OnSecureClick(() =>
        {
            // Only these three expansions start a tutorial. For any other value the click does
            // nothing, matching the button being hidden for them.
            switch (m_ExpansionSelected)
            {
                case EGameVersion.Classic:
                case EGameVersion.InnsAndCathedrals:
                case EGameVersion.TradersAndBuilders:
                    GenericPopup.Show("CARC_UI_GENERIC_TUTORIAL_POPUP_DESC", ELocalizationSection.UI_HUD, "CARC_UI_GENERIC_TUTORIAL_POPUP_TITLE", ELocalizationSection.UI_HUD, GenericPopup.EPopupButtons.YesNo, (result) =>
                    {
                        // Yes logs the confirmation and loads the tutorial for the stored version.
                        // Any other result logs a refusal and calls UnlockInputs so the screen
                        // takes clicks again.
                        if (result == GenericPopup.EPopupResult.Yes)
                        {
                            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.TutorialConfirmationPopup, EScreen.WaitingScreen, AmplitudeNavAction.yes, AmplitudeOtherAction.not_applicable);
                            MonoSingleton<GameManager>.Instance.LoadTuto(m_ExpansionSelected);
                        }
                        else
                        {
                            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.TutorialConfirmationPopup, EScreen.OptionScreen, AmplitudeNavAction.no, AmplitudeOtherAction.not_applicable);
                            UnlockInputs();
                        }
                    });
                    break;
            }
        });
    }

    public void OnDismissClick()
    {

        // This screen is removed first; the main menu is then updated only if it is still open.
        MonoSingleton<ScreenManager>.Instance.RemoveScreen(EScreen.NewDLCScreen);
        if (MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.MainMenuScreen))
        {
            MainMenuScreen lMainMenuScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.MainMenuScreen) as MainMenuScreen;
            // Drops the dismissed version from the main menu's list. ResetLoop is called only if
            // other versions remain in it.
            lMainMenuScreen.m_newDLCToLoopList.Remove(m_ExpansionSelected);

            if (lMainMenuScreen.m_newDLCToLoopList.Count > 0)
            {
                lMainMenuScreen.ResetLoop();
            }

        }
    }
    #endregion

}
