/*
 * Relays each animation event to the target's hierarchy, calling the method named by its string
 * parameter.
 */
using UnityEngine;

public class AnimationEventTrigger : MonoBehaviour
{
  [SerializeField]
  private GameObject m_Target;

  public void OnAnimationEventTrigger(AnimationEvent aAnimEvent)
  {
    m_Target.BroadcastMessage(aAnimEvent.stringParameter, aAnimEvent);
  }
}
