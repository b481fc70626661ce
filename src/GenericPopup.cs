/*
 * Show attaches the GenericPopup screen through the screen manager, fills its texts, picks the
 * visible buttons and keeps the callback; a button click then closes the screen and hands the
 * matching result to that callback.
 */
using System;
using allalor.screenmanager;
using TMPro;
using UnityEngine;

/// <summary>
/// A message popup with Ok or Yes/No buttons; the answer goes to the callback, then the popup
/// closes. The texts are localization keys; a text that is no key shows as it is.
/// </summary>
public class GenericPopup : BaseScreen
{
    public enum EPopupButtons
    {
        Ok,
        YesNo
    }

    public enum EPopupResult
    {
        Ok,
        Yes,
        No
    }

    public TextMeshProUGUI m_Title;
    public TextMeshProUGUI m_Message;
    public GameObject m_OkButton;
    public GameObject m_YesButton;
    public GameObject m_NoButton;

    Action<EPopupResult> m_Callback;

    public static GenericPopup Show(string aMessageKey, ELocalizationSection aSection, EPopupButtons aButtons, Action<EPopupResult> aCallback)
    {
        // Passes a null title key, so the popup's title ends up empty.
        return Show(aMessageKey, aSection, null, aSection, aButtons, aCallback);
    }

    public static GenericPopup Show(string aMessageKey, ELocalizationSection aSection, string aTitleKey, ELocalizationSection aTitleSection, EPopupButtons aButtons, Action<EPopupResult> aCallback)
    {
        GenericPopup aPopup = MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.GenericPopup) as GenericPopup;
        aPopup.m_Message.text = LocalizationUtil.LocalizeString(aSection, aMessageKey);
        // A null or empty title key clears the title instead of localizing it.
        aPopup.m_Title.text = string.IsNullOrEmpty(aTitleKey) ? string.Empty : LocalizationUtil.LocalizeString(aTitleSection, aTitleKey);
        // Ok shows only the Ok button; YesNo shows Yes and No and hides Ok.
        aPopup.m_OkButton.SetActive(aButtons == EPopupButtons.Ok);
        aPopup.m_YesButton.SetActive(aButtons == EPopupButtons.YesNo);
        aPopup.m_NoButton.SetActive(aButtons == EPopupButtons.YesNo);
        aPopup.m_Callback = aCallback;
        Debug.Log("GenericPopup::Show " + aMessageKey);
        return aPopup;
    }

    public void OnOkClick()
    {
        Answer(EPopupResult.Ok);
    }

    public void OnYesClick()
    {
        Answer(EPopupResult.Yes);
    }

    public void OnNoClick()
    {
        Answer(EPopupResult.No);
    }

    /// <summary>
    /// Closes the popup before the callback runs; with no callback, a click only closes it.
    /// </summary>
    void Answer(EPopupResult aResult)
    {
        Close();
        if (m_Callback != null)
        {
            m_Callback(aResult);
        }
    }
}
