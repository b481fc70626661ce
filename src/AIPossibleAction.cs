/*
 * Holds one candidate action (tile key, board position, rotation, optional meeple slot and data)
 * and turns four lists of fuzzy-rule confidences into one score. Callers fill the four confidence
 * lists, then call CalculateFuzzyScore, which sums each list, weights each sum by its band and
 * stores the result. GetScore and GetFuzzyScore both return that stored value. The per-band totals
 * and the final score are also copied into m_AiInfo. The remaining helpers offer other ways to
 * collapse a list into one confidence.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using NodeEditorFramework.Standard;

public class AIPossibleAction {
  //current placement score
  private float m_Score;
  /// <summary>
  /// Written only by CalculateFuzzyScore, so it stays 0 until that runs.
  /// </summary>
  private float m_FuzzyScore;
  public bool RemoveMeeple;
  public List<string> Log = new List<string>();

    public List<float> VeryUndesirableConfidences = new List<float>();
    public List<float> UndesirableConfidences = new List<float>();
    public List<float> DesirableConfidences = new List<float>();
    public List<float> VeryDesirableConfidences = new List<float>();
    public AiInfo m_AiInfo = new AiInfo();

    /// <summary>
    /// The score starts at 0, and ThresholdScore is not set here, so it keeps its default until
    /// assigned.
    /// </summary>
    public AIPossibleAction(int aTileKey, BoardPosition aPosition, ETileEdge aRotation, MeepleSlot aMeepleSlot, MeepleData aMeepleData, bool removeMeeple = false) {
    Position = aPosition;
    Rotation = aRotation;
    MeepleSlot = aMeepleSlot;
    TileKey = aTileKey;
    MeepleData = aMeepleData;
    m_Score = 0.0f;
    RemoveMeeple = removeMeeple;
    }

    public BoardPosition Position { get; private set; }
  public ETileEdge Rotation { get; private set; }
  public MeepleSlot MeepleSlot { get; private set; }
  public MeepleData MeepleData { get; private set; }
  public int TileKey { get; private set; }
  public float ThresholdScore { get; set; }

  /// <summary>
  /// Clears only the meeple part, so the tile key, position and rotation are kept.
  /// </summary>
  public void ResetMeeple() {
    MeepleSlot = null;
    MeepleData = null;
  }
  public float GetScore()
  {
    return m_FuzzyScore;
  }

  public float GetFuzzyScore()
  {
    return m_FuzzyScore;
  }

  public void CalculateFuzzyScore()
    {

    float aTotalConfidence = 0.0f;
    float aMaxConfidence = 0.0f;
    float aResult = 0.0f;

    //very underisable
    aTotalConfidence = GetTotalConfidence(this.VeryUndesirableConfidences);
    // Each band's confidences are summed, not averaged, so several rules firing in one band add
    // up; e.g. VeryDesirable [0.2, 0.3] totals 0.5 and contributes 100 × 0.5 = 50.
    aResult += DefuzzyValue(EAIFuzzyRuleType.VeryUndesirable, aTotalConfidence);
    aMaxConfidence += aTotalConfidence;
    m_AiInfo.CompiledConfidence.x = aTotalConfidence;
    //undesirable
    aTotalConfidence = GetTotalConfidence(this.UndesirableConfidences);
    aResult += DefuzzyValue(EAIFuzzyRuleType.Undesirable, aTotalConfidence);
    aMaxConfidence += aTotalConfidence;
    m_AiInfo.CompiledConfidence.y = aTotalConfidence;
    //desirable
    aTotalConfidence = GetTotalConfidence(this.DesirableConfidences);
    aResult += DefuzzyValue(EAIFuzzyRuleType.Desirable, aTotalConfidence);
    aMaxConfidence += aTotalConfidence;
    m_AiInfo.CompiledConfidence.z = aTotalConfidence;
    //very desirable
    aTotalConfidence = GetTotalConfidence(this.VeryDesirableConfidences);
    aResult += DefuzzyValue(EAIFuzzyRuleType.VeryDesirable, aTotalConfidence);
    aMaxConfidence += aTotalConfidence;
    m_AiInfo.CompiledConfidence.w = aTotalConfidence;

    // aMaxConfidence is the sum of the four band totals; when it is 0 (e.g. all lists empty) the
    // score is forced to 0, otherwise the weighted sum is kept, e.g. 50 from VeryDesirable plus
    // −20 from Undesirable [0.4] gives 30.
    if (aMaxConfidence == 0.0f)
    {
      m_FuzzyScore = 0.0f;
    }
    else
    {
      m_FuzzyScore = aResult;
    }

    m_AiInfo.FinalScore = m_FuzzyScore;
    }

  public float GetMoyenConfidence(List<float> confidence)
  {
    float aConfidenceToReturn = 0.0f;
    // An empty list returns 0 instead of dividing by zero.
    if(confidence.Count == 0)
    {
      return aConfidenceToReturn = 0.0f;
    }

    foreach (float aConfidence in confidence)
    {
      aConfidenceToReturn += aConfidence;
    }

    return aConfidenceToReturn = aConfidenceToReturn / confidence.Count;
  }

  public float GetHighessConfidence(List<float> confidence)
  {
    // Starts at 0, so a list of only negative values also yields 0, as does an empty list.
    float aConfidenceToReturn = 0.0f;
    if (confidence.Count == 0)
    {
      return aConfidenceToReturn = 0.0f;
    }

    foreach (float aConfidence in confidence)
    {
      if (aConfidenceToReturn < aConfidence)
      {
        aConfidenceToReturn = aConfidence;
      }
    }

    return aConfidenceToReturn;
  }

  public float SUMBoundConfidence(List<float> confidence)
  {
    float aConfidenceToReturn = 0.0f;

    foreach (float aConfidence in confidence)
    {
      aConfidenceToReturn += aConfidence;
    }


    // The cap applies from above only: a negative sum passes through, and an empty list gives 0.
    return Mathf.Min(aConfidenceToReturn, 1.0f);
  }

  public float GetLowessConfidence(List<float> confidence)
  {
    // Starts at 1, so values above 1 never raise the result: [1.5, 2] returns 1, while an empty
    // list returns 0.
    float aConfidenceToReturn = 1.0f;

    if (confidence.Count == 0) {
      return aConfidenceToReturn = 0.0f;
    }

    foreach (float aConfidence in confidence)
    {
      if (aConfidenceToReturn > aConfidence)
      {
        aConfidenceToReturn = aConfidence;
      }
    }
    return aConfidenceToReturn;
  }

  /// <summary>
  /// Plain uncapped sum, used for every band by CalculateFuzzyScore; an empty list gives 0.
  /// </summary>
  public float GetTotalConfidence(List<float> confidences)
  {
    float aConfidenceToReturn = 0.0f;
    foreach (float aConfidence in confidences)
    {
      aConfidenceToReturn += aConfidence;
    }
    return aConfidenceToReturn;
  }

  /// <summary>
  /// Weights are symmetric around zero (±50, ±100), so equal confidence in Desirable and
  /// Undesirable cancels out; unlisted enum values contribute 0.
  /// </summary>
  public float DefuzzyValue(EAIFuzzyRuleType type, float Value)
  {
    switch (type)
    {
      case EAIFuzzyRuleType.VeryUndesirable:
        return -100.0f * Value;

      case EAIFuzzyRuleType.Undesirable:
        return -50.0f * Value;

      case EAIFuzzyRuleType.Desirable:
        return 50.0f * Value;

      case EAIFuzzyRuleType.VeryDesirable:
        return 100.0f * Value;

      default:
        return 0.0f;
    }
  }

    public void SetScore(float aValue) {
    m_Score = aValue;
  }

  public void IncScore(float aValue) {
    m_Score = m_Score + aValue;
  }

  public void DecScore(float aValue) {
    m_Score = m_Score - aValue;
  }

  public void MulScore(float aValue) {
    m_Score = m_Score * aValue;
  }

  public void AddToLog(string aLogInfo) {
  }
}
