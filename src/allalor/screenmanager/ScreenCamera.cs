using UnityEngine;

namespace allalor.screenmanager
{
    /// <summary>
    /// A camera that draws a screen: which layers it shows and where it sits in the draw order.
    /// </summary>
    public class ScreenCamera : MonoBehaviour
    {
        public Camera m_Camera;

        public void SetScreenCameraLayerMask(params string[] aLayers)
        {
            int aMask = 0;
            foreach (string aLayer in aLayers)
            {
                int aIndex = LayerMask.NameToLayer(aLayer);
                if (aIndex >= 0)
                {
                    aMask |= 1 << aIndex;
                }
            }
            m_Camera.cullingMask = aMask;
        }

        public void SetScreenLayer(int aLayer)
        {
            m_Camera.depth = aLayer;
        }
    }
}
