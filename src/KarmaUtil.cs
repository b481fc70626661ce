using UnityEngine;

/// <summary>
/// Karma shown as a level of one to five stars, each level with its colour.
/// </summary>
public static class KarmaUtil
{
    static readonly Color[] s_KarmaColors =
    {
        new Color(0.8f, 0.2f, 0.2f),
        new Color(0.9f, 0.5f, 0.2f),
        new Color(0.9f, 0.8f, 0.2f),
        new Color(0.6f, 0.8f, 0.2f),
        new Color(0.2f, 0.7f, 0.3f)
    };

    /// <summary>Karma (0 to 100) as a star level, 0 to 4.</summary>
    public static int Get5StarRatingByKarmaLevel(int aKarma)
    {
        return Mathf.Clamp(aKarma / 20, 0, s_KarmaColors.Length - 1);
    }

    public static Color GetColorByKarmaLevel(int aLevel)
    {
        return s_KarmaColors[Mathf.Clamp(aLevel, 0, s_KarmaColors.Length - 1)];
    }
}
