// Stand-in for the Unity engine's Camera: renders nothing. Camera.main is the camera of the active
// object named "Main Camera", if there is one; screen and world points are the same.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Object tObject in Host.FindObjects(typeof(Camera)))
                {
                    Camera tCamera = (Camera)tObject;
                    if (tCamera.enabled && tCamera.name == "Main Camera")
                    {
                        return tCamera;
                    }
                }
                return null;
            }
        }

        public float depth { get; set; }

        public int cullingMask { get; set; }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
