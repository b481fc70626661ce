/*
 * Options set in the inspector: debug logging, online settings, social page links, and tutorial
 * and meeple animation settings.
 */
using UnityEngine;

/// <summary>
/// The application's settings, set on the ApplicationManager in the boot scene.
/// </summary>
[System.Serializable]
public class ApplicationConfiguration
{
    /// <summary>
    /// UseDebugLog is copied into the static ApplicationManager.useDebugLog in its Init;
    /// AmplitudeManager logs only when that flag and UseDebugLogDeep are both on.
    /// </summary>
    [Header("Debug")]
    public bool UseDebugLog = true;
    public bool UseDebugLogDeep;
    public bool UseDebugLogRegion;

    [Header("Online")]
    public int OnlineApplicationVersion = 1;
    /// <summary>
    /// A fraction of the total time: with the default 0.1 and a 30-minute game, a clock shows as
    /// low under 3 minutes.
    /// </summary>
    [Tooltip("Part of the game's total time under which a player's clock shows as low.")]
    public float m_PercentLowClock = 0.1f;

    [Header("Links")]
    public URLConfiguration URLConfig = new URLConfiguration()
    {
        m_URLFacebook = "https://social.example/facebook",
        m_URLFacebookMobile = "fb://page/social.example",
        m_URLYoutube = "https://social.example/youtube",
        m_URLInstagram = "https://social.example/instagram",
        m_URLTwitter = new URLConfiguration.URLTwitterConfiguration() { EN = "https://social.example/twitter/en", FR = "https://social.example/twitter/fr", Defaulft = "https://social.example/twitter" }
    };
    public TutorialConfiguration ExpansionTutorialConfig = new TutorialConfiguration();
    public MeepleAnimationConfiguration MeepleAnimationConfig = new MeepleAnimationConfiguration();
}
