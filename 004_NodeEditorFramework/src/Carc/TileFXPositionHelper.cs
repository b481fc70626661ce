using UnityEngine;

namespace Carc
{
    /// <summary>
    /// Places the last-played-tile effect for the camera's view.
    /// </summary>
    public class TileFXPositionHelper : MonoBehaviour
    {
        public void UpdateTileFXPosition(bool aIsBirdView)
        {
            throw new System.NotImplementedException();
        }
    }
}
