using TMPro;
using UnityEngine;

/// <summary>
/// A player's row on the result screen: name, points rising as regions score, a flag whose
/// height follows the points against the highest score, and the traders' resources panel.
/// </summary>
public class ResultScreenPlayer : MonoBehaviour
{
    public TextMeshProUGUI m_NameText;
    public TextMeshProUGUI m_PointsText;
    public RectTransform m_Flag;
    public GameObject m_InventoryPanel;

    int m_HighestScore;
    AnimationCurve m_FlagCurve;
    int m_Points;

    public CarcPlayer Player { get; private set; }

    public void Initialize(int aHighestScore, AnimationCurve aFlagCurve)
    {
        m_HighestScore = aHighestScore;
        m_FlagCurve = aFlagCurve;
        m_Points = 0;
        m_InventoryPanel.SetActive(false);
    }

    public void SetPlayer(CarcPlayer aPlayer)
    {
        Player = aPlayer;
        m_NameText.text = aPlayer.Name;
    }

    public void IncreasePoints(int aPoints)
    {
        m_Points += aPoints;
        m_PointsText.text = m_Points.ToString();
        float aRatio = m_HighestScore > 0 ? Mathf.Clamp01((float)m_Points / m_HighestScore) : 0f;
        if (m_FlagCurve != null)
        {
            aRatio = m_FlagCurve.Evaluate(aRatio);
        }
        m_Flag.localScale = new Vector3(1f, aRatio, 1f);
    }

    public void ShowInventoryPanel(bool aShow, float aDuration)
    {
        m_InventoryPanel.SetActive(aShow);
    }

    public void DisplayResourcePointsFX(ETradersResources aResource, int aPoints)
    {
        Debug.Log("ResultScreenPlayer::DisplayResourcePointsFX " + aResource + " +" + aPoints);
    }
}
