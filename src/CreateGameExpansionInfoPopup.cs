using allalor.screenmanager;
using TMPro;

/// <summary>
/// The info of one expansion in the game setup (see CreateGameExpansion.OnInfoClick): its name and
/// description.
/// </summary>
public class CreateGameExpansionInfoPopup : BaseScreen
{
    public TextMeshProUGUI m_ExpNameText;
    public TextMeshProUGUI m_ExpDescText;

    /// <summary>
    /// aInfos is an ExpansionInfoPopupInfos.
    /// </summary>
    public override void SetInfos(object aInfos)
    {
        EGameVersion tExpansion = ((ExpansionInfoPopupInfos)aInfos).Expansion;
        m_ExpNameText.text = MonoSingleton<GameManager>.Instance.ExpansionDataMap.GetExpansionName(tExpansion);
        m_ExpDescText.text = LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, MonoSingleton<CarcaStoreDataManager>.Instance.GetStoreItemContainingExpansion(tExpansion).DescKey);
    }

    #region Button Methods
    public void OnCloseClick()
    {
        OnSecureClick(Close);
    }
    #endregion
}
