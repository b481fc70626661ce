using TMPro;
using UnityEngine;

/// <summary>
/// Entry of the tiles-left popup: one kind of tile with how many are left of how many.
/// </summary>
public class TileRemaining : MonoBehaviour
{
    public TextMeshProUGUI m_TileName;
    public TextMeshProUGUI m_Count;

    public void SetTile(string aTileName, int aLeftCount, int aTotalCount)
    {
        m_TileName.text = aTileName;
        m_Count.text = aLeftCount + "/" + aTotalCount;
    }

    public void Reset()
    {
        m_TileName.text = string.Empty;
        m_Count.text = string.Empty;
    }
}
