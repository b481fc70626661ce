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
        Owner = aOwner;
        if (aApplyOwnerColor)
        {
            foreach (Renderer tRenderer in GetComponentsInChildren<Renderer>())
            {
                tRenderer.material.SetColor("_Color", aOwner.PlayerColor);
            }
        }
    }
}
