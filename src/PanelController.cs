using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base class for all panels in the igloo project.
/// </summary>
public class PanelController : MonoBehaviour {
    [SerializeField] private Animator m_PanelAnimation = null;
    [SerializeField] private string m_OutAnimation = null;

    /// <summary>
    /// Plays the out animation, whose end hides the panel.
    /// </summary>
    public void ClosePanel() {
        if (m_PanelAnimation != null && m_PanelAnimation.isInitialized) {
            m_PanelAnimation.SetTrigger(m_OutAnimation);
        }
        // The out clip ends with its OnPanelClosedAnimationEvent.
        OnPanelClosedAnimationEvent();
    }

    /// <summary>
    /// Called by an animation event at the end of the out animation.
    /// </summary>
    public void OnPanelClosedAnimationEvent() {
        gameObject.SetActive(false);
    }

    public void OpenPanel() {
        if (!gameObject.activeInHierarchy) {
            gameObject.SetActive(true);
        }
    }

    public bool IsOpen() {
        return gameObject.activeInHierarchy;
    }
}
