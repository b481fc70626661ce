using UnityEngine;

/// <summary>
/// Turns a meeple on the board so that it faces the camera, in bird view or in perspective.
/// </summary>
public class OrientMeepleTowardsCam : MonoBehaviour
{
    public MeepleSlot Slot;

    public void Init()
    {
        throw new System.NotImplementedException();
    }

    public void ChangeRotation(bool aIsBirdView)
    {
        throw new System.NotImplementedException();
    }
}
