/*
 * Inspector-serialized configuration blocks for game options, leaderboard, URLs, accounts,
 * resolution, debug tile ordering, store, in-game view, meeple animation and tutorials, plus a
 * build-info record. Most are plain field holders. The karma block maps between karma values and
 * 1-based dot levels through an ordered list of inclusive ranges. The URL block picks localized
 * links from the language index in the saved settings each time it is asked.
 */
using System;
using UnityEngine;

using System.Collections.Generic;
using AsmodeeNet.Foundation;



[System.Serializable]
public class GameOptionKarmaConfiguration
{
  [System.Serializable]
  public struct MinMaxKarma
  {
    public int Min;
    public int Max;
  }

  /// <summary>
  /// Entry i holds the inclusive karma range for dot level i + 1; the dot getters index it
  /// directly, so it needs at least one entry.
  /// </summary>
  public List<MinMaxKarma> MinMaxKarmas;


  public int GetMinKarma(int aNbDot)
  {
    // Dot counts of 0 or below clamp to the first entry; there is no upper clamp, so aNbDot must
    // not exceed the list count.
    if (aNbDot <= 0)
    {
      return MinMaxKarmas[0].Min;
    }

    return MinMaxKarmas[aNbDot - 1].Min;
  }

  public int GetMaxKarma(int aNbDot) {

    // Same clamping rule as GetMinKarma.
    if (aNbDot <= 0) {
      return MinMaxKarmas[0].Max;
    }

    return MinMaxKarmas[aNbDot - 1].Max;
  }

  public int GetMinKarmaByPlayer(int aPlayerKarma)
  {
    // Ranges are checked in list order, so if ranges overlap the earliest one wins; returns that
    // range's Min, or 0 when no range contains the karma (both ends inclusive).
    for (int i = 0; i < MinMaxKarmas.Count; ++i)
    {
      if (aPlayerKarma >= MinMaxKarmas[i].Min)
      {
        if (aPlayerKarma <= MinMaxKarmas[i].Max)
        {
          return MinMaxKarmas[i].Min;
        }
      }
    }
    return 0;
  }

  /// <summary>
  /// Same search as GetMinKarmaByPlayer, but returns the range's Max, or 100 when nothing matches.
  /// </summary>
  public int GetMaxKarmaByPlayer(int aPlayerKarma)
  {
    for (int i = 0; i < MinMaxKarmas.Count; ++i)
    {
      if (aPlayerKarma >= MinMaxKarmas[i].Min)
      {
        if (aPlayerKarma <= MinMaxKarmas[i].Max)
        {
          return MinMaxKarmas[i].Max;
        }
      }
    }
    return 100;
  }

  /// <summary>
  /// Returns the 1-based index of the first range containing aKarma; with ranges [0-10] and
  /// [11-20], 15 gives 2, while 50, outside every range, gives the count, also 2, and an empty list
  /// gives 0.
  /// </summary>
  public int GetDotKarma(int aKarma)
  {
    for (int i = 0; i < MinMaxKarmas.Count; ++i)
    {
      if (aKarma >= MinMaxKarmas[i].Min)
      {
        if (aKarma <= MinMaxKarmas[i].Max) {
          return i + 1;
        }
      }
    }
    return MinMaxKarmas.Count;
  }
}

[System.Serializable]
public class GameOptionRankConfiguration
{
  [System.Serializable]
  public struct MinMaxRank
  {
    public double Min;
    public double Max;
    public bool MinValue;
    public bool MaxValue;
  }

  /// <summary>
  /// Hidden from the inspector and initialized to the full span of double.
  /// </summary>
  [HideInInspector]
  public double MinValue = double.MinValue;
  [HideInInspector]
  public double MaxValue = double.MaxValue;
  
  public List<MinMaxRank> MinMaxRanks;

  public List<int> Ranks;

}

[System.Serializable]
public class GameExpansionConfiguration
{
  public List<EGameVersion> VisibleInGame;
  public List<EGameVersion> AvaibleInGame;
}

[System.Serializable]
public class LeaderboardConfiguration
{
  [Tooltip("Send data on the distribution leaderboard")]
  public bool m_UseDistribution;
  [Tooltip("Time out when get data")]
  public float m_TimeOutLeaderbaord;

  /// <summary>
  /// A private field without SerializeField is not serialized by Unity, so it always holds this
  /// initializer value.
  /// </summary>
  private string m_NameDistrubution = "Leaderboard";
  public string m_NameDev = "LeaderboardDev";

  // Get Data
  [Tooltip("Periodicity of the leaderboard")]
  public RentaBex.Common.Plugin.Network.RestAPI.ELeaderboardPeriod m_LeaderboardPeriod;
  [Tooltip("multiplicateur pour le score sur le leaderboard")]
  public int m_NbGeneralPlayer;
  [Header("Min Max score, number in the studio of Fablehouse")]
  public int m_MinScore;
  public int m_MaxScore;

  /// <summary>
  /// The flag chooses between the fixed private name and the inspector-editable dev name.
  /// </summary>
  public string LeaderboardName {
    get { return m_UseDistribution ? m_NameDistrubution : m_NameDev; }
  }
}

[System.Serializable]
public class URLConfiguration
{
  [Header("Forgot Password")]
  public string m_URLForgotPassword_EN;
  public string m_URLForgotPassword_FR;
  public string m_URLForgotPassword_DE;

  // The online version file, on this machine: the one the program ships in its Resources folder.
  public string m_URLOnlineVersion = new System.Uri(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources", OnlineVersionChecker.FILE_NAME)).AbsoluteUri;

  [Header("Social Network")]
  public string m_URLFacebook;
  public string m_URLFacebookMobile;
  public string m_URLYoutube;
  public string m_URLInstagram;

  [System.Serializable]
  public class URLTwitterConfiguration
  {
    public string EN;
    public string FR;
    public string Defaulft;

    /// <summary>
    /// Reads the language index on every call: 0 gives EN, 1 gives FR, and every other index,
    /// including 2 to 4, gives Defaulft.
    /// </summary>
    public string GetURLTwitter()
    {
      switch (MonoSingleton<IglooSaveGameManager>.Instance.DataSettings.m_Language)
      {
        case 0:
          return EN;
        case 1:
          return FR;
        case 2:
        case 3:
        case 4:
        default:
          return Defaulft;
        
      }
    }
  }

  public URLTwitterConfiguration m_URLTwitter;

  public string GetURLForgotPassword()
  {
    // Index 0 and any unlisted index, including 2, give the English link; 1 gives French and 3
    // gives German.
    switch (MonoSingleton<IglooSaveGameManager>.Instance.DataSettings.m_Language)
    {
      default:
      case 0:
        return m_URLForgotPassword_EN;
      case 1:
        return m_URLForgotPassword_FR;
      case 3:
        return m_URLForgotPassword_DE;
    }
  }
}

[System.Serializable]
public class AccountConfiguration
{
  [Header("Restrictions")]
  public Vector2 m_Login;

  public Vector2 m_Password;

  public bool m_SerachPlayer = false;

  public int m_MaxMinuteAvatarValide;
}

[System.Serializable]
public class ResolutionConfiguration
{
  [Header("MaxResolution")]
  public int MaxHeightResolution;
  public int MaxWidthResolution;

  [Header("Low")]
  public int MaxLowHeight;

  [Header("Medium")]
  public int MaxMediumHeight;

  [Header("High")]
  public int MaxHighHeight;
}

[System.Serializable]
public class DebugCustomOrderTile
{
  public bool UseCustomOrder;
  public bool EndGameAfterCustomOrder;
  [Tooltip("if start is < 1 -» probably BUG")]
  public int StartCustomOrder = 1;
  public List<Tile> Tiles;
}


[System.Serializable]
public class StoreConfiguration
{
  public bool UseSteamShop;
  public bool UseSteamLiveShop;
}

[System.Serializable]
public class InGameViewConfiguration
{
  [Header("BirdView")]
  public Vector3 MeepleOrientation = new Vector3();
  public Vector3 FieldMeepleOrientation = new Vector3();

  [Header("3DView")]
  public Vector3 MeepleOrientation3D = new Vector3();
  public Vector3 FieldMeepleOrientation3D = new Vector3();

}

/// <summary>
/// Used within MeepleAnimationData to configure default meeple animation durations and amounts.
/// </summary>
[System.Serializable]
public class MeepleAnimationConfiguration
{
  #region Take Back
  [Header("Take Back")]
  [Tooltip("How long we want the take back animation to last in seconds.")]
  public float TakeBackDuration = 1.5f;
  [Tooltip("Animation curve that determines the ease in/out when the meeple is taken.")]
  public AnimationCurve TakeBackCurve;
  #endregion
  #region Move
  [Header("Move")]
  [Tooltip("Determines how long the movement animation will last.")]
  public float MoveDuration = 0.75f;
  [Tooltip("Determines how high the meeple jump in perspective view.")]
  public float MoveHeight = 0.4f;
  [Tooltip("Determines how big the meeple will become in orthographic view.")]
  public float MoveScale = 2f;
  [Tooltip("Animation curve that determines the ease in/out horizontally when the meeple is moved.")]
  public AnimationCurve HorizontalMovementCurve;
  [Tooltip("Animation curve that determines the ease in vertically when the meeple is moved.")]
  public AnimationCurve VerticalMovementInCurve;
  [Tooltip("Animation curve that determines the ease out vertically when the meeple is moved.")]
  public AnimationCurve VerticalMovementOutCurve;
  #endregion
  #region Bounce
  [Header("Bounce")]
  [Tooltip("flag for use animtation make by art3D or use prog tween")]
  public bool AnimBounceWithAnimator = true;
  [Tooltip("Timer before start the new loop of bounce meeples")]
  public float DelayStartBounce = 3;
  [Tooltip("Timer before start the bounce of next meeples")]
  public float IntervalBounce = 0.1f;
  [Tooltip("value for bounce meeple on the Y axis")]
  public float BounceMoveY = 0.25f;
  [Tooltip("value for scale meeple when bounc in bird view")]
  public float BounceScale = 0.5f;
  #endregion
}


[System.Serializable]
public class TutorialConfiguration
{
  /// <summary>
  /// The list below is private but serialized, so it is filled in the inspector and read only
  /// through the two lookups.
  /// </summary>
  [Header("Tutorials")]
  [Tooltip("Game version defined in tutorial.")]
  [SerializeField]
  private List<Tutorial> m_Tutorials;

  /// <summary>
  /// Determines whether this instance does game version have tutorial the specified aVersion.
  /// </summary>
  /// <returns><c>true</c> if this instance does game version have tutorial the specified aVersion; otherwise, <c>false</c>.</returns>
  /// <param name="aVersion">A version.</param>
  public bool DoesGameVersionHaveTutorial(EGameVersion aVersion)
  {
    return m_Tutorials.Exists( t => t.GameVersion == aVersion);
  }

  /// <summary>
  /// Returns the first entry whose GameVersion matches, or the type's default when none does.
  /// </summary>
  public Tutorial GetTutorialForGameVersion(EGameVersion aVersion)
  {
    return m_Tutorials.Find( t => t.GameVersion == aVersion);
  }
}

public class BuildInfoData
{
  public string m_NextMilestone;
  public int m_Revision;
  public DateTime m_Timestamp;
  public string m_Version;
}
