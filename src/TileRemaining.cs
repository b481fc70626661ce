using TMPro;
using UnityEngine;

/// <summary>
/// Entry of the tiles-left popup: one kind of tile with how many are left of how many.
/// </summary>
public class TileRemaining : MonoBehaviour
{
    public TextMeshProUGUI m_NameText;
    public TextMeshProUGUI m_CountText;

    public void SetTile(string aTileName, int aLeftCount, int aTotalCount)
    {
        m_NameText.text = aTileName;
        m_CountText.text = aLeftCount + "/" + aTotalCount;
    }

    public void Reset()
    {
        m_NameText.text = string.Empty;
        m_CountText.text = string.Empty;
    }
}
