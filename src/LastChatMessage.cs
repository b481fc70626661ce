using TMPro;
using UnityEngine;

/// <summary>
/// The popup on the HUD that shows the last chat message received.
/// </summary>
public class LastChatMessage : MonoBehaviour
{
    public TextMeshProUGUI m_Text;

    public void SetText(string aText)
    {
        m_Text.text = aText;
    }
}
