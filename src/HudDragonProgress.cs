using System.Collections;
using UnityEngine;

//Handles the progress panel functionality
public class HudDragonProgress : MonoBehaviour
{
    //Declare animator boolean variables
    private const string BOOL_ANIM_DRAGON_MOVEMENT_PROGRESS = "Bool_Anim_DragonMovementProgress";

    //Declare animator trigger variables
    private const string TRIGGER_ANIM_DRAGON_CANNOT_MOVE = "Trigger_Anim_DragonCannotMove";

    //Declare progress elements 
    [SerializeField] private Animator m_ProgressAnimator;

    //Declare progress element array
    [SerializeField] private HudDragonProgressElement[] m_ProgressElements;

    //Declare constants
    private const float m_SecondsToWaitUntilProgressElementsDisable = 2f;
    /// <summary>
    /// Should match the length of the panel show and hide animation, because callbacks fire after
    /// this delay.
    /// </summary>
    private const float m_SecondsToWaitUntilPanelHiddenOrShown = 1f;
    private const float m_SecondsToWaitUntilProgressElementActive = 0.25f;

    //Declare ints
    private int m_ActiveElementIndex = -1;

    //Declare coroutine valriables
    private WaitForSeconds m_WaitUntilProgressElementsDisable = new WaitForSeconds(m_SecondsToWaitUntilProgressElementsDisable);
    /// <summary>
    /// These WaitForSeconds instances are cached and reused by every coroutine started on this
    /// object.
    /// </summary>
    private WaitForSeconds m_WaitUntilProgressHiddenOrShown = new WaitForSeconds(m_SecondsToWaitUntilPanelHiddenOrShown);
    private WaitForSeconds m_WaitUntilProgressElementActive = new WaitForSeconds(m_SecondsToWaitUntilProgressElementActive);

    /// <summary>
    /// Set as soon as the transition starts, not when it ends.
    /// </summary>
    public bool IsPanelShowing { get; private set; }

    // The prefab's six steps, one per move of a dragon phase.
    void Awake()
    {
        m_ProgressElements = new HudDragonProgressElement[6];
        for (int i = 0; i < m_ProgressElements.Length; i++)
        {
            m_ProgressElements[i] = new GameObject("ProgressElement").AddComponent<HudDragonProgressElement>();
            m_ProgressElements[i].transform.SetParent(transform, false);
        }
    }

    //Reset the progress panel
    public void Reset()
    {
        //Reset dragon move counter
        m_ActiveElementIndex = -1;

        //Loop through progress elements and call the TriggerInactive function
        foreach (HudDragonProgressElement progressElement in m_ProgressElements)
        {
            // Only the animations are reset here. Any coroutines already running still fire their
            // callbacks.
            progressElement.TriggerInactive();
        }
    }

    //Show dragon movement progress
    public void ShowDragonMovementProgress(bool aShow, System.Action aOnComplete = null)
    {
        // Calling this again before the wait ends starts a second coroutine, so both callbacks
        // fire.
        IsPanelShowing = aShow;

        //Trigger the hide/show transition
        m_ProgressAnimator.SetBool(BOOL_ANIM_DRAGON_MOVEMENT_PROGRESS, aShow);

        StartCoroutine(ShowDragonMovementProgressCoroutine(aOnComplete));
    }

    //Show dragon movement progress coroutine
    IEnumerator ShowDragonMovementProgressCoroutine(System.Action aOnComplete = null)
    {
        yield return m_WaitUntilProgressHiddenOrShown;

        // SafeInvoke is used here because the callback is optional and may be null.
        aOnComplete.SafeInvoke();
    }

    //Dragon cannot move warning
    public void TriggerDragonCannotMove(System.Action aOnComplete = null)
    {
        StartCoroutine(DragonCannotMoveCoroutine(aOnComplete));
    }

    //Dragon cannot move coroutine
    IEnumerator DragonCannotMoveCoroutine(System.Action aOnComplete = null)
    {
        //Disable non active elements
        for (int i = m_ActiveElementIndex + 1; i < m_ProgressElements.Length; i++)
        {
            // Elements after the active index are the steps that were not reached. With an index
            // of -1, every element is disabled.
            m_ProgressElements[i].TriggerDisabled();
        }

        // The disable animations play before the cannot-move trigger fires.
        yield return m_WaitUntilProgressElementsDisable;

        m_ProgressAnimator.SetTrigger(TRIGGER_ANIM_DRAGON_CANNOT_MOVE);

        yield return m_WaitUntilProgressHiddenOrShown;

        aOnComplete.SafeInvoke();
    }

    //Increment progress
    public void IncrementProgress(System.Action aOnComplete = null)
    {
        //Increment active element
        m_ActiveElementIndex++;

        //Make the current progress element active
        m_ProgressElements[m_ActiveElementIndex].TriggerActive();

        //Start the increment progress coroutine
        StartCoroutine(IncrementProgressCoroutine(aOnComplete));
    }

    //Increment progress coroutine
    IEnumerator IncrementProgressCoroutine(System.Action aOnComplete = null)
    {
        // The callback fires after the element's activation animation has had time to play.
        yield return m_WaitUntilProgressElementActive;

        aOnComplete.SafeInvoke();
    }

    //Sets the progress element to aTurnCount value
    public void SetProgress(int aTurnCount)
    {
        // Only steps forward: if aTurnCount is at or below the current index, nothing changes.
        // Each step starts its own coroutine, and aTurnCount past the last element goes out of
        // range.
        for (int i = m_ActiveElementIndex + 1; i <= aTurnCount; i++)
        {
            IncrementProgress();
        }
    }

    //Set glow on current progress element
    public void SetGlowOnCurrentProgressElement(bool aCurrent)
    {
        // Requires at least one IncrementProgress call beforehand, otherwise the index is -1.
        m_ProgressElements[m_ActiveElementIndex].SetCurrent(aCurrent);
    }
}
