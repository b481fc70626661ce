// Stand-in for the Unity engine's RectTransform: the transform of a UI object. Anchored positions
// are kept as the local position; the rectangle is a fixed 100 x 100 around the pivot.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        internal RectTransform()
        {
        }

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }

        public Rect rect
        {
            get { return new Rect(-50f, -50f, 100f, 100f); }
        }
    }
}
