using UnityEngine;

/// <summary>
/// A piece on the board or in a pool, of one type and owned by one player.
/// </summary>
public class Meeple : MonoBehaviour
{
    public EMeepleType MeepleType;

    public CarcPlayer Owner
    {
        get;
        private set;
    }

    /// <summary>
    /// Gives the piece to its owner and, when asked, takes the owner's colour.
    /// </summary>
    public void Initialize(CarcPlayer aOwner, bool aApplyOwnerColor)
    {
        throw new System.NotImplementedException();
    }
}
