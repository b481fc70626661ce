using System;
using TMPro;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    /// <summary>
    /// The text popup of a tutorial; a click on it is reported to the listeners.
    /// </summary>
    public class TutorialPopup : MonoBehaviour
    {
        public Action OnTooltipClicked;
        public TextMeshProUGUI m_Text;

        /// <summary>
        /// Shows the text of aTextKey (UI_HUD section); no key hides the popup.
        /// </summary>
        public void Show(string aTextKey)
        {
            gameObject.SetActive(!string.IsNullOrEmpty(aTextKey));
            m_Text.text = string.IsNullOrEmpty(aTextKey) ? string.Empty : LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, aTextKey);
        }

        public void OnClick()
        {
            OnTooltipClicked.SafeInvoke();
        }
    }
}
