using allalor.screenmanager;
using TMPro;
using UnityEngine;

/// <summary>
/// The legal screen, opened from the options: one line per credits entry, laid out by its type.
/// Back returns to the options.
/// </summary>
[RequireComponent(typeof(CreditsDataHandler))]
public class LegalScreen : BaseScreen
{
    public TextMeshProUGUI m_PrefabTitle;
    public TextMeshProUGUI m_PrefabName;
    public Transform m_CreditsParent;

    protected override void Awake()
    {
        base.Awake();
        foreach (CreditsData tEntry in GetComponent<CreditsDataHandler>().m_CreditsData)
        {
            TextMeshProUGUI tText = Instantiate(tEntry.m_TextEntryType == ECreditType.Title ? m_PrefabTitle : m_PrefabName, m_CreditsParent);
            tText.text = LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, tEntry.m_TextLoc);
        }
    }

    #region Button Methods
    public void OnBackClick()
    {
        OnSecureClick(ShowLastScreenAndCloseCurrent);
    }
    #endregion
}
