/*
 * Pins a RectTransform to a fixed anchored 3D position, reapplying it in Update and LateUpdate
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForceRectTransformToPosition : MonoBehaviour
{
    public RectTransform m_RectTransform;
    public Vector3 m_Position;

    private void Update()
    {
        m_RectTransform.anchoredPosition3D = m_Position;
    }

    private void LateUpdate()
    {
        m_RectTransform.anchoredPosition3D = m_Position;
    }
}
