// Stand-in for the Unity engine's RectTransformUtility: no screen, so screen points are world
// points unchanged, and a point lies in a UI rectangle when it lies in the rectangle around the
// transform's position.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Rect tRect = rect.rect;
            float tX = screenPoint.x - rect.position.x - tRect.x;
            float tY = screenPoint.y - rect.position.y - tRect.y;
            return tX >= 0f && tX <= tRect.width && tY >= 0f && tY <= tRect.height;
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return worldPoint;
        }
    }
}
