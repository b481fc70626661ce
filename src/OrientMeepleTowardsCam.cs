using UnityEngine;

/// <summary>
/// Turns a meeple on the board so that it faces the camera, in bird view or in perspective.
/// </summary>
public class OrientMeepleTowardsCam : MonoBehaviour
{
    public MeepleSlot Slot;

    public void Init()
    {
        ChangeRotation(MonoSingleton<GameManager>.Instance.CamTarget.IsBirdView);
    }

    /// <summary>
    /// Seen from above the meeple keeps the board's axes; in perspective it turns with the camera's
    /// angle over the board.
    /// </summary>
    public void ChangeRotation(bool aIsBirdView)
    {
        transform.rotation = Quaternion.Euler(0f, aIsBirdView ? 0f : GameManager.GAME_ROTATION, 0f);
    }
}
