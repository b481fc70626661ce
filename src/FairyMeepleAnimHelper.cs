/*
 * Drives a fairy meeple's Animator. The appear, disappear and bonus triggers each store a one-shot
 * completion action, and two bools switch the hover-idle and has-owner states. Animation events
 * call the matching On...Complete method, which runs the stored action once and clears it.
 */
using UnityEngine;

public class FairyMeepleAnimHelper : MonoBehaviour
{
    [SerializeField] private Animator m_Animator;

    // State parameters
    private const string TRIGGER_ANIM_APPEAR = "TriggerAppear";
    private const string TRIGGER_ANIM_DISAPPEAR = "TriggerDisappear";
    private const string TRIGGER_ANIM_BONUS = "TriggerBonus";
    private const string BOOL_ANIM_HOVER_IDLE = "BoolHoverIdle";
    private const string BOOL_ANIM_HAS_OWNER = "BoolHasOwner";

    System.Action m_OnAppearAnimationCompleteCallback;
    System.Action m_OnDisappearAnimationCompleteCallback;
    System.Action m_OnBonusAnimationCompleteCallback;

    // Methods
    public void TriggerAppear(System.Action aOnAnimationComplete = null)
    {
        // Overwrites any pending appear action, even with null, so triggering again before the
        // clip ends replaces the earlier action.
        m_OnAppearAnimationCompleteCallback = aOnAnimationComplete;

        m_Animator.SetTrigger(TRIGGER_ANIM_APPEAR);
    }

    public void TriggerDisappear(System.Action aOnAnimationComplete = null)
    {
        m_OnDisappearAnimationCompleteCallback = aOnAnimationComplete;

        m_Animator.SetTrigger(TRIGGER_ANIM_DISAPPEAR);
    }

    public void TriggerBonus(System.Action aOnAnimationComplete = null)
    {
        m_OnBonusAnimationCompleteCallback = aOnAnimationComplete;
        
        m_Animator.SetTrigger(TRIGGER_ANIM_BONUS);
    }

    /// <summary>
    /// The bool setters take no callback; they only change animator state and have no completion
    /// event here.
    /// </summary>
    public void SetHoverIdle(bool aActivate)
    {
        m_Animator.SetBool(BOOL_ANIM_HOVER_IDLE, aActivate);
    }

    public void SetHasOwner(bool aActivate)
    {
        m_Animator.SetBool(BOOL_ANIM_HAS_OWNER, aActivate);
    }

    // Callback of animator animations
    public void OnAppearAnimationComplete()
    {
        // Does nothing when no action is pending, for example when the trigger was called without
        // a callback.
        if (m_OnAppearAnimationCompleteCallback != null)
        {
            m_OnAppearAnimationCompleteCallback();
            // Cleared after running, so a second event from the same clip does not call it again.
            m_OnAppearAnimationCompleteCallback = null;
        }
    }

    public void OnDisappearAnimationComplete()
    {
        if (m_OnDisappearAnimationCompleteCallback != null)
        {
            m_OnDisappearAnimationCompleteCallback();
            m_OnDisappearAnimationCompleteCallback = null;
        }
    }

    public void OnBonusAnimationComplete()
    {
        if (m_OnBonusAnimationCompleteCallback != null)
        {
            m_OnBonusAnimationCompleteCallback();
            m_OnBonusAnimationCompleteCallback = null;
        }
    }
}
