using allalor.screenmanager;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows the localized text of a key on the text component of its object.
/// </summary>
[RequireComponent(typeof(TextMeshProUGUI))]
public class AutoLocalizationTMP : MonoBehaviour
{
    public ELocalizationSections.ESections m_Section = ELocalizationSections.ESections.UI_HUD;
    public string m_Key;

    private TextMeshProUGUI m_Text;

    /// <summary>
    /// Shows the key's text from the current section; a key with no text is shown as it is.
    /// </summary>
    public void SetNewKey(string aKey)
    {
        m_Key = aKey;
        if (m_Text == null)
        {
            m_Text = GetComponent<TextMeshProUGUI>();
        }
        m_Text.text = LocalizationUtil.LocalizeString(m_Section, m_Key);
    }

    public void SetNewKey(string aKey, ELocalizationSections.ESections aSection)
    {
        m_Section = aSection;
        SetNewKey(aKey);
    }
}
