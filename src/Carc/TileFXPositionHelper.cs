using UnityEngine;

namespace Carc
{
    /// <summary>
    /// Places the last-played-tile effect for the camera's view.
    /// </summary>
    public class TileFXPositionHelper : MonoBehaviour
    {
        // Height of the effect over its tile: just over the surface seen from above, higher in
        // perspective so the tile's edges do not hide it.
        public float m_BirdViewHeight = 0.01f;
        public float m_PerspectiveHeight = 0.05f;

        public void UpdateTileFXPosition(bool aIsBirdView)
        {
            transform.localPosition = new Vector3(0f, aIsBirdView ? m_BirdViewHeight : m_PerspectiveHeight, 0f);
        }
    }
}
