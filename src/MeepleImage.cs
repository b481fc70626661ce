/*
 * Serializable bundle of a UI image, its active and inactive sprites, a meeple type and a count
 * label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[Serializable]
public class MeepleImage 
{
    public Image m_Image;
    public Sprite m_Active;
    public Sprite m_Inactive;
    public EMeepleType m_MeepleType;
    public TextMeshProUGUI m_MeepleCountText;
}
