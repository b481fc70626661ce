using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The button face of an on/off slider; it can be switched off so the slider cannot be used.
/// </summary>
public class SliderToggleButton : MonoBehaviour
{
    public Button m_Button;

    public void Activate(bool aActive)
    {
        m_Button.interactable = aActive;
    }
}
