using com.zenmerix.async;
using TMPro;
using UnityEngine;

/// <summary>
/// One row of a chat: who wrote and what.
/// </summary>
public class ChatMessage : MonoBehaviour
{
    public TextMeshProUGUI m_From;
    public TextMeshProUGUI m_Text;

    public void SetInfo(ChatHistoryEntry aEntry)
    {
        m_From.text = aEntry.from;
        m_Text.text = aEntry.text;
    }
}
