/*
 * Plays a short bounce on a meeple, either through Animator triggers and bools or through
 * LeanTween. The AnimBounceWithAnimator configuration flag, read on every call, picks which. The
 * tween path moves the object up then down in the side view, or grows then shrinks it in the top
 * view. It keeps the live tween handles so CancelBounce can stop them and snap back to the stored
 * start values.
 */
using UnityEngine;

[RequireComponent (typeof(Animator))]
public class MeepleBounce : MonoBehaviour
{
	const string TRIGG_ANIM_UP_DOWN = "TriggerJumpOrthoView";
	const string TRIGG_ANIM_SCALE = "TriggerJumpTopView";
	const string TRIGG_ANIM_CANCEL = "TriggerCancel";
	const string BOOL_ANIM_BOUNCE_IDLE = "BoolBounceIdleOrthoView";
	const string BOOL_ANIM_SCALE_BOUNCE_IDLE = "BoolBounceIdleTopView";

	[SerializeField] 
    private Animator m_Animator;
	#region Methods
	/// <summary>
	/// Handles of the running up and down tweens. Each is cleared when its tween completes, so a
	/// non-null value means that phase is still running.
	/// </summary>
	private LTDescr m_Up = null;
	private LTDescr m_Down = null;

	private Vector3 m_StartPos;
	private Vector3 m_StartScale;

	private void Start ()
	{
		ResetStartValues ();
	}

	/// <summary>
	/// Call this again after the meeple is moved or rescaled. Otherwise CancelBounce in tween mode
	/// snaps it back to the old stored values.
	/// </summary>
	public void ResetStartValues()
    {
		m_StartPos = transform.position;
		m_StartScale = transform.localScale;
	}

	/// <summary>
	/// The bird-view flag picks which idle bool is set; the other bool keeps its value.
	/// </summary>
	public void SetBounceIdle(bool aIsBirdView , bool aActivate)
    {
        if (m_Animator == null)
        {
            Debug.LogError("MeepleBounce::Start Animator is NULL");
            return;
        }

        m_Animator.SetBool(aIsBirdView? BOOL_ANIM_SCALE_BOUNCE_IDLE : BOOL_ANIM_BOUNCE_IDLE, aActivate);
    }

	public void StartBounce(bool aIsBirdView)
    {
        if (m_Animator == null)
        {
            Debug.LogError("MeepleBounce::Start Animator is NULL");
            return;
        }

        if (ApplicationManager.Instance.Configuration.MeepleAnimationConfig.AnimBounceWithAnimator)
        {
            m_Animator.SetTrigger(aIsBirdView ? TRIGG_ANIM_SCALE : TRIGG_ANIM_UP_DOWN);
        }
        else
        {
            if (aIsBirdView == false)
            {
                // Each phase lasts 0.2 s, and the down tween starts from the position reached at
                // the end of the up tween. With BounceMoveY 0.5 and y 1, the meeple goes to 1.5
                // and then back to 1.
                m_Up = LeanTween.move(gameObject, new Vector3(transform.position.x, transform.position.y + ApplicationManager.Instance.Configuration.MeepleAnimationConfig.BounceMoveY, transform.position.z), 0.2f).setOnComplete(() =>
                {
                    m_Up = null;
                    m_Down = LeanTween.move(gameObject, new Vector3(transform.position.x, transform.position.y - ApplicationManager.Instance.Configuration.MeepleAnimationConfig.BounceMoveY, transform.position.z), 0.2f).setOnComplete(() =>
                    {
                        m_Down = null;
                    });
                });
            }
            else
            {
                m_Up = LeanTween.scale(gameObject, new Vector3(transform.localScale.x + ApplicationManager.Instance.Configuration.MeepleAnimationConfig.BounceScale, transform.localScale.y + ApplicationManager.Instance.Configuration.MeepleAnimationConfig.BounceScale, transform.localScale.z + ApplicationManager.Instance.Configuration.MeepleAnimationConfig.BounceScale), 0.2f).setOnComplete(() =>
                {
                    m_Up = null;
                    m_Down = LeanTween.scale(gameObject, new Vector3(transform.localScale.x - ApplicationManager.Instance.Configuration.MeepleAnimationConfig.BounceScale, transform.localScale.y - ApplicationManager.Instance.Configuration.MeepleAnimationConfig.BounceScale, transform.localScale.z - ApplicationManager.Instance.Configuration.MeepleAnimationConfig.BounceScale), 0.2f).setOnComplete(() =>
                    {
                        m_Down = null;
                    });
                });
            }
        }
    }

    public void CancelBounce()
    {
        // In Animator mode only the cancel trigger is sent, and the stored position and scale are
        // not reapplied.
        if (ApplicationManager.Instance.Configuration.MeepleAnimationConfig.AnimBounceWithAnimator)
        {
            m_Animator.SetTrigger(TRIGG_ANIM_CANCEL);
        }
        else
        {
            // normal bounce.
            if (m_Up != null)
            {
                LeanTween.cancel(m_Up.id);
            }

            if (m_Down != null)
            {
                LeanTween.cancel(m_Down.id);
            }

            m_Up = null;
            m_Down = null;

			transform.position = m_StartPos;
			transform.localScale = m_StartScale;
        }
    }

	#endregion // Methods
}
