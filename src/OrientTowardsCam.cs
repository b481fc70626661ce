/*
 * Copies a camera's rotation onto this object, either on an UpdateRotation call or in the
 * LateUpdate after ForceUpdateNextFrame. With no camera set, nothing turns.
 */
using UnityEngine;

/// <summary>
/// Keeps an object turned towards a camera.
/// </summary>
public class OrientTowardsCam : MonoBehaviour
{
    public Camera mainCam;

    bool m_UpdateNextFrame;

    public void ForceUpdateNextFrame()
    {
        m_UpdateNextFrame = true;
    }

    void LateUpdate()
    {
        if (m_UpdateNextFrame)
        {
            // Cleared first, so one request updates only one frame.
            m_UpdateNextFrame = false;
            UpdateRotation();
        }
    }

    public void UpdateRotation()
    {
        if (mainCam != null)
        {
            transform.rotation = mainCam.transform.rotation;
        }
    }
}
