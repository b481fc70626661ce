using UnityEngine;

/// <summary>
/// Plays the bounce animations of the meeples on the board.
/// </summary>
public class MeepleAnimManager : MonoBehaviour
{
    public void RemoveMeepleOnBoard(MeepleBounce aMeeple)
    {
        throw new System.NotImplementedException();
    }

    public void RemoveMeepleToBounceList(MeepleBounce aMeeple)
    {
        throw new System.NotImplementedException();
    }

    public void SetActiveAnimator(MeepleBounce aMeeple, bool aActive)
    {
        throw new System.NotImplementedException();
    }

    public void SetBounceIdle(MeepleBounce aMeeple, bool aIdle)
    {
        throw new System.NotImplementedException();
    }
}
