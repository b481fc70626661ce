/*
 * Fills a winner-style screen with an achievement: a localization key for its name, its icon, and
 * one tint applied to every flag image, while the inherited winners-list Initialize does nothing
 * here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievementUnlockedScreen : WinnerScreen
{
    public AutoLocalizationTMP AchievementUnloked = null;
    public List<Image> FlagImages = null;
    public Image AchievementImage = null;

    public override void Initialize(List<CarcPlayer> aWinners)
    {
        
    }

    public void Initialize(string aId, Sprite aImage, Color aColor)
    {
        AchievementUnloked.SetNewKey(aId);
        AchievementImage.sprite = aImage;

        foreach (var vImage in FlagImages)
        {
            vImage.color = aColor;
        }
    }
}
