/*
 * Drives a dragon meeple's Animator through named bool and trigger parameters, and holds one-shot
 * actions to run when a move-in or move-out clip ends. Callers start an animation with SetMoving
 * or TriggerSpawn and may pass completion actions. Animation events on the clips then call
 * OnMovingInAnimationComplete or OnMovingOutAnimationComplete, which run the stored action once
 * and clear it.
 */
using UnityEngine;

public class DragonMeepleAnimHelper : MonoBehaviour
{
    [SerializeField] private Animator m_Animator;

    // State parameters
    private const string BOOL_ANIM_MOVING = "BoolMoving";
    private const string BOOL_ANIM_MOVING_LONG_DISTANCE_PERSPVIEW = "BoolMovingLongDistancePerspView";
    private const string BOOL_ANIM_MOVING_LONG_DISTANCE_ORTHOVIEW = "BoolMovingLongDistanceOrthoView";
    private const string TRIGGER_ANIM_SPAWN_PERSPVIEW = "TriggerSpawnInPerspView";
    private const string TRIGGER_ANIM_SPAWN_ORTHOVIEW = "TriggerSpawnInOrthoView";

    System.Action m_OnMovingInCompleteCallback;
    System.Action m_OnMovingOutCompleteCallback;

    // Methods
    public void SetMoving(bool aActivate, bool aLongDistance = false, bool aOrthoView = false, System.Action aOnMovingInComplete = null, System.Action aOnMovingOutComplete = null)
    {
        // Callback
        if (aOnMovingInComplete != null)
        {
            // A null argument leaves any earlier action in place, so a later call that only
            // switches the bool keeps a pending completion action.
            m_OnMovingInCompleteCallback = aOnMovingInComplete;
        }
        if (aOnMovingOutComplete != null)
        {
            m_OnMovingOutCompleteCallback = aOnMovingOutComplete;
        }

        string parameterName;

        // For example, aLongDistance true with aOrthoView false sets
        // BoolMovingLongDistancePerspView. aOrthoView has no effect when aLongDistance is false.
        if (aLongDistance)
        {
            if (aOrthoView)
            {
                parameterName = BOOL_ANIM_MOVING_LONG_DISTANCE_ORTHOVIEW;
            }
            else
            {
                parameterName = BOOL_ANIM_MOVING_LONG_DISTANCE_PERSPVIEW;
            }
        }
        else
        {
            parameterName = BOOL_ANIM_MOVING;
        }

        m_Animator.SetBool(parameterName, aActivate);
    }

    public void TriggerSpawn(bool aOrthoView = false, System.Action aOnAnimationComplete = null)
    {
        // Callback
        m_OnMovingOutCompleteCallback = aOnAnimationComplete;

        // Spawn stores its action in the move-out slot, overwriting it even with null, so a
        // spawn's end is reported through OnMovingOutAnimationComplete.
        m_Animator.SetTrigger(aOrthoView ? TRIGGER_ANIM_SPAWN_ORTHOVIEW : TRIGGER_ANIM_SPAWN_PERSPVIEW);
    }

    // Callback of animator animations
    public void OnMovingInAnimationComplete()
    {
        if (m_OnMovingInCompleteCallback != null)
        {
            m_OnMovingInCompleteCallback();
            // Cleared after the call, so a repeated event does not run it twice; an action
            // registered from inside the callback is also cleared here.
            m_OnMovingInCompleteCallback = null;
        }
    }

    public void OnMovingOutAnimationComplete()
    {
        if (m_OnMovingOutCompleteCallback != null)
        {
            m_OnMovingOutCompleteCallback();
            m_OnMovingOutCompleteCallback = null;
        }
    }
}
