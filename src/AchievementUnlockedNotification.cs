/*
 * Shows a timed achievement popup: Initialize fills in the localized name and icon and plays a
 * sound, then a coroutine plays the "In" animation, holds for m_TimeOnScreen seconds, plays "Out"
 * and closes the screen.
 */
using System.Collections;
using allalor.screenmanager;
using UnityEngine;
using UnityEngine.UI;
public class AchievementUnlockedNotification : BaseScreen
{
    public AutoLocalizationTMP AchievementUnloked = null;
    public Image AchievementImage = null;
    public Animator m_Animator = null;

    public AchievementData m_AchievementData = null;

    public float m_TimeOnScreen = 5f;

    public void Initialize(AchievementData aAchievementData)
    {
        m_AchievementData = aAchievementData;
        AchievementUnloked.SetNewKey(m_AchievementData.m_NameId);
        AchievementImage.sprite = m_AchievementData.m_Icon;
        // No sound plays, and no error is raised, if the SoundManager does not exist yet.
        if (MonoSingleton<SoundManager>.IsInstantiated)
        {
            MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.FeatureCompleted, null);
        }
        StartCoroutine(DoWaitAndClose());
    }

    IEnumerator DoWaitAndClose()
    { 
        m_Animator.SetTrigger("In");
        yield return new WaitForSeconds(m_TimeOnScreen);
        m_Animator.ResetTrigger("In");
        m_Animator.SetTrigger("Out");
        // Fixed one-second wait so the Out animation can play before Close; with the default 5,
        // the popup lasts about 6 seconds.
        yield return new WaitForSeconds(1f);
        
        Close();
    }

}
