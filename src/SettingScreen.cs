using allalor.screenmanager;
using LorvaTor.Localization;
using UnityEngine.UI;

/// <summary>
/// The settings, opened from the options: the language and the full in-game animations, each
/// change saved at once. Back returns to the options.
/// </summary>
public class SettingScreen : BaseScreen
{
    public Slider m_FullInGameAnimSlider;

    protected override void Awake()
    {
        base.Awake();
        m_FullInGameAnimSlider.value = MonoSingleton<IglooSaveGameManager>.Instance.DataSettings.m_FullInGameAnim ? 1f : 0f;
    }

    #region Button Methods
    /// <summary>
    /// aLanguage is the index the per-language choices read (0 English, 1 French, 3 German); the
    /// text is loaded again in that language.
    /// </summary>
    public void OnLanguageClick(int aLanguage)
    {
        MonoSingleton<IglooSaveGameManager>.Instance.DataSettings.m_Language = aLanguage;
        MonoSingleton<IglooSaveGameManager>.Instance.SaveSettings();
        LocalizationInterface.Initialize(aLanguage);
    }

    /// <summary>The slider acts as an on/off switch: only exactly 1 turns the animations on.</summary>
    public void OnFullInGameAnimValueChanged(float aValue)
    {
        MonoSingleton<IglooSaveGameManager>.Instance.DataSettings.m_FullInGameAnim = aValue == 1f;
        MonoSingleton<IglooSaveGameManager>.Instance.SaveSettings();
    }

    public void OnBackClick()
    {
        OnSecureClick(ShowLastScreenAndCloseCurrent);
    }
    #endregion
}
