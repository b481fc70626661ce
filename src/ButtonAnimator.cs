/*
 * Drives a button's Animator from pointer events and from the Enable, Disable and Selected
 * members, each of which writes one bool parameter. The selected and disabled states are also kept
 * in fields, so OnEnable can write them to the animator again whenever the object is re-enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonAnimator : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    public bool Selected
    {
        set
        {
            m_Selected = value;
            m_Animator.SetBool("Selected", m_Selected);
            m_WasSelected = m_Selected;
        }
    }

    private bool m_WasDisabled;
    private bool m_WasSelected;
    public Animator m_Animator;

    private bool m_Selected;

    private void OnEnable()
    {
        // Reapplies the last selected value first, then the last enabled or disabled state.
        Selected = m_WasSelected;
        if(!m_WasDisabled){
            Enable();            
        }else{
            Disable();
        }
    }

    public void Enable()
    {
        m_Animator.SetBool("Disabled", false);
        m_WasDisabled = false;
    }

    public void Disable()
    {
        m_Animator.SetBool("Disabled", true);
        m_WasDisabled = true;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        m_Animator.SetBool("MouseOver", true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Also clears Pressed, so a press that leaves the button does not stay shown as pressed.
        m_Animator.SetBool("MouseOver", false);
        m_Animator.SetBool("Pressed", false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        m_Animator.SetBool("Pressed", true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        m_Animator.SetBool("Pressed", false);
    }
}
