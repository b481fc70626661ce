using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the bounce animations of the meeples on the board.
/// </summary>
public class MeepleAnimManager : MonoBehaviour
{
    // The meeples standing on the board, and those of them that bounce.
    List<MeepleBounce> m_MeeplesOnBoard = new List<MeepleBounce>();
    List<MeepleBounce> m_MeeplesToBounce = new List<MeepleBounce>();

    public void RemoveMeepleOnBoard(MeepleBounce aMeeple)
    {
        m_MeeplesOnBoard.Remove(aMeeple);
    }

    /// <summary>
    /// A meeple taken out of the bounce list stops its bounce.
    /// </summary>
    public void RemoveMeepleToBounceList(MeepleBounce aMeeple)
    {
        if (m_MeeplesToBounce.Remove(aMeeple))
        {
            aMeeple.CancelBounce();
        }
    }

    public void SetActiveAnimator(MeepleBounce aMeeple, bool aActive)
    {
        aMeeple.GetComponent<Animator>().enabled = aActive;
    }

    /// <summary>
    /// The looping idle bounce, in the variant of the camera's view.
    /// </summary>
    public void SetBounceIdle(MeepleBounce aMeeple, bool aIdle)
    {
        aMeeple.SetBounceIdle(MonoSingleton<GameManager>.Instance.CamTarget.IsBirdView, aIdle);
    }
}
