using UnityEngine;

/// <summary>
/// The application's settings, set on the ApplicationManager in the boot scene.
/// </summary>
[System.Serializable]
public class ApplicationConfiguration
{
    [Header("Debug")]
    public bool UseDebugLog = true;
    public bool UseDebugLogDeep;
    public bool UseDebugLogRegion;

    [Header("Online")]
    public int OnlineApplicationVersion = 1;
    [Tooltip("Part of the game's total time under which a player's clock shows as low.")]
    public float m_PercentLowClock = 0.1f;

    public URLConfiguration URLConfig = new URLConfiguration();
    public TutorialConfiguration ExpansionTutorialConfig = new TutorialConfiguration();
    public MeepleAnimationConfiguration MeepleAnimationConfig = new MeepleAnimationConfiguration();
}
