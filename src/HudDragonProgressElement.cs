using UnityEngine;

/// <summary>
/// Each element is driven only by animator triggers; its visual state lives in the Animator.
/// </summary>
public class HudDragonProgressElement : MonoBehaviour
{
    //Declare animator boolean variables
    private const string BOOL_ANIM_CURRENT = "Bool_Current";

    //Declare animator trigger variables
    private const string TRIGGER_ANIM_INACTIVE = "Trigger_Inactive";
    /// <summary>
    /// Triggers that are set but not used stay latched in the Animator until a transition consumes
    /// them.
    /// </summary>
    private const string TRIGGER_ANIM_ACTIVE = "Trigger_Active";
    /// <summary>
    /// Used for progress steps that can no longer be reached.
    /// </summary>
    private const string TRIGGER_ANIM_DISABLED = "Trigger_Disabled";

    //Declare animator
    [SerializeField] private Animator m_ElementAnimator;
    
    //Method that sets the glow on the current progress element
    public void SetCurrent(bool aCurrent)
    {
        // A bool rather than a trigger, so the glow persists until it is cleared explicitly.
        m_ElementAnimator.SetBool(BOOL_ANIM_CURRENT, aCurrent);
    }

    //Method to trigger the inactive transition
    public void TriggerInactive()
    {
        m_ElementAnimator.SetTrigger(TRIGGER_ANIM_INACTIVE);
    }

    //Method to trigger the active transition
    public void TriggerActive()
    {
        m_ElementAnimator.SetTrigger(TRIGGER_ANIM_ACTIVE);
    }

    //Method to trigger the disabled transition
    public void TriggerDisabled()
    {
        m_ElementAnimator.SetTrigger(TRIGGER_ANIM_DISABLED);
    } 
}
