using UnityEngine;

/// <summary>
/// Entry of the tiles-left popup: one kind of tile with how many are left of how many.
/// </summary>
public class TileRemaining : MonoBehaviour
{
    public void SetTile(string aTileName, int aLeftCount, int aTotalCount)
    {
        throw new System.NotImplementedException();
    }

    public void Reset()
    {
        throw new System.NotImplementedException();
    }
}
