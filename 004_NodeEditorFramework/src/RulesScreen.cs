using allalor.screenmanager;

/// <summary>
/// Shows the rules, opened on the tab that RuleScreenInfos names.
/// </summary>
public class RulesScreen : BaseScreen
{
    RuleScreenInfos m_Infos;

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

    public void OnCloseClick()
    {
        if (m_Infos != null && m_Infos.m_CallbackClose != null)
        {
            m_Infos.m_CallbackClose();
        }
        Close();
    }
}
