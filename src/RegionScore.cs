using TMPro;
using UnityEngine;

/// <summary>
/// Floating score text shown over a region that scores.
/// </summary>
public class RegionScore : MonoBehaviour
{
    public TextMeshProUGUI m_ScoreText;
    // One icon per trade good, indexed by ETradersResources; None shows none.
    public GameObject[] m_ResourceIcons;

    public void SetTextAmount(string aText)
    {
        m_ScoreText.text = aText;
    }

    public void SetResourcesType(ETradersResources aResourceType)
    {
        for (int i = 0; i < m_ResourceIcons.Length; i++)
        {
            m_ResourceIcons[i].SetActive(i == (int)aResourceType);
        }
    }

    public void SetTextColor(Color aColor)
    {
        m_ScoreText.color = aColor;
    }
}
