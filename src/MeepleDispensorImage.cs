using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One meeple button of the HUD's dispenser: its meeple type, picture, count and button.
/// </summary>
public class MeepleDispensorImage : MonoBehaviour
{
    public EMeepleType MeepleType;
    public Image MeepleImage;
    public TextMeshProUGUI NumberTxt;
    public ButtonAnimator MeepleButtonAnimator;
}
