/*
 * Drives one expansion's row in a rules-and-tutorials list. SetElement fills the localized title,
 * the icon and the tutorial button's visibility, and it stores the expansion for the two click
 * handlers. The rules handler removes the RulesNTutorials screen and attaches the Rules screen,
 * opened on the rules type that matches the expansion. The tutorial handler asks for confirmation,
 * sends the answer to analytics, and loads the tutorial on yes. Awake must add the localization
 * component before SetElement looks it up. SetElement must run before either click handler.
 */
using allalor.screenmanager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RulesNTutorialsElement : MonoBehaviour
{
    public TextMeshProUGUI m_ExpNameText;

    public Image m_ShieldImage;

    public Button m_RulesButton;

    public Button m_TutorialButton;

    private EGameVersion m_Expansion;

    /// <summary>
    /// The name text localizes its key through the AutoLocalizationTMP beside it.
    /// </summary>
    private void Awake()
    {
        m_ExpNameText.gameObject.AddComponent<AutoLocalizationTMP>();
    }

    public void SetElement(StoreItem aExpData, EGameVersion expansion)
    {
        // GetComponent finds the component that Awake added. If Awake has not run yet,
        // GetComponent returns null and this call throws.
        this.m_ExpNameText.gameObject.GetComponent<AutoLocalizationTMP>().SetNewKey(aExpData.TitleKey, ELocalizationSections.ESections.UI_HUD);
        Sprite expansionIcon = MonoSingleton<GameManager>.Instance.ExpansionDataMap.GetExpansionIcon(expansion);
        this.m_ShieldImage.sprite = expansionIcon;
        this.m_Expansion = expansion;
        // Hides the tutorial button for any version that has no tutorial.
        this.m_TutorialButton.gameObject.SetActive(MonoSingleton<GameManager>.Instance.DoesGameVersionHaveTutorial(this.m_Expansion));
    }

    public void OnRulesClick()
    {
        ERulesType eRulesType = RulesScreen.ConvertGameVersionToRuleType(this.m_Expansion);
        RuleScreenInfos ruleScreenInfos = new RuleScreenInfos();
        ruleScreenInfos.m_ExpansionOpen = eRulesType;
        ruleScreenInfos.m_JustCloseScreen = true;
        MonoSingleton<ScreenManager>.Instance.RemoveScreen(EScreen.RulesNTutorials);
        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.Rules, EScreen.None, ruleScreenInfos, true);
    }

    public void OnTutorialClick()
    {
        GenericPopup.Show("CARC_UI_GENERIC_TUTORIAL_POPUP_DESC", ELocalizationSection.UI_HUD, "CARC_UI_GENERIC_TUTORIAL_POPUP_TITLE", ELocalizationSection.UI_HUD, GenericPopup.EPopupButtons.YesNo, delegate(GenericPopup.EPopupResult result)
        {
            // Any result other than Yes counts as a refusal. It is logged with Store as the target
            // screen, and no tutorial loads.
            if (result == GenericPopup.EPopupResult.Yes)
            {
                MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.TutorialConfirmationPopup, EScreen.Tutorial, AmplitudeNavAction.yes, AmplitudeOtherAction.not_applicable);
                // The tutorial loads only after the analytics event is sent, using the expansion
                // stored by SetElement.
                MonoSingleton<GameManager>.Instance.LoadTuto(this.m_Expansion);
            }
            else
            {
                MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.TutorialConfirmationPopup, EScreen.Store, AmplitudeNavAction.no, AmplitudeOtherAction.not_applicable);
            }
        });
    }
}
