using System.Collections.Generic;
using allalor.screenmanager;
using TMPro;

/// <summary>
/// Shows the rules, opened on the tab that RuleScreenInfos names: the main rules, then one tab per
/// expansion, each titled by its key.
/// </summary>
public class RulesScreen : BaseScreen
{
    public List<RuleScreenTabData> m_Tabs;
    public TextMeshProUGUI m_TabTitle;

    RuleScreenInfos m_Infos;

    /// <summary>
    /// The tabs the screen's prefab holds, one per rules type in version order.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        if (m_Tabs.Count == 0)
        {
            for (EGameVersion aVersion = EGameVersion.Base; aVersion < EGameVersion.Last; aVersion++)
            {
                ERulesType aType = ConvertGameVersionToRuleType(aVersion);
                m_Tabs.Add(new RuleScreenTabData() { m_GameExpansion = aVersion, m_Expansion = aType, m_Key = "CARC_UI_RULES_TAB_" + aType.ToString().ToUpperInvariant() });
            }
        }
    }

    void Start()
    {
        OpenTab(m_Infos != null ? m_Infos.m_ExpansionOpen : ERulesType.MainRules);
    }

    public override void SetInfos(object aInfos)
    {
        m_Infos = aInfos as RuleScreenInfos;
    }

    public static ERulesType ConvertGameVersionToRuleType(EGameVersion aVersion)
    {
        switch (aVersion)
        {
            case EGameVersion.Abbot:
                return ERulesType.Abbot;
            case EGameVersion.River:
                return ERulesType.River;
            case EGameVersion.InnsAndCathedrals:
                return ERulesType.InnsAndCathedrals;
            case EGameVersion.TradersAndBuilders:
                return ERulesType.TradersAndBuilders;
            case EGameVersion.PrincessAndDragon:
                return ERulesType.PrincessAndDragon;
            case EGameVersion.Winter:
                return ERulesType.Winter;
            case EGameVersion.Gingerbread:
                return ERulesType.Gingerbread;
            case EGameVersion.ClosedGarden:
                return ERulesType.ClosedGarden;
            default:
                return ERulesType.MainRules;
        }
    }

    public void OnTabClick(int aTabIndex)
    {
        OpenTab(m_Tabs[aTabIndex].m_Expansion);
    }

    void OpenTab(ERulesType aType)
    {
        RuleScreenTabData aTab = m_Tabs.Find(t => t.m_Expansion == aType);
        m_TabTitle.text = LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, aTab.m_Key);
    }

    /// <summary>
    /// Runs the close callback, then just closes when the infos say so, otherwise goes back to the
    /// screen it was opened from. Just closing needs a screen left under it to go on from (the
    /// background and top bar are none): without one it goes back to the screen it was opened
    /// from, or to the main menu.
    /// </summary>
    public void OnCloseClick()
    {
        if (m_Infos != null && m_Infos.m_CallbackClose != null)
        {
            m_Infos.m_CallbackClose();
        }
        if (m_Infos != null && !m_Infos.m_JustCloseScreen && CanComeBackToLastScreen())
        {
            ShowLastScreenAndCloseCurrent();
        }
        else if (MonoSingleton<ScreenManager>.Instance.OtherScreenExist(this, new List<EScreen>() { EScreen.BackGround, EScreen.TopBarScreen }))
        {
            Close();
        }
        else
        {
            ShowScreenAndCloseCurrent(CanComeBackToLastScreen() ? GetLastScreen() : EScreen.MainMenuScreen);
        }
    }
}
