using UnityEngine;

/// <summary>
/// Keeps an object turned towards a camera.
/// </summary>
public class OrientTowardsCam : MonoBehaviour
{
    public Camera mainCam;

    public void ForceUpdateNextFrame()
    {
        throw new System.NotImplementedException();
    }

    public void UpdateRotation()
    {
        throw new System.NotImplementedException();
    }
}
