// Stand-in for the Unity engine's GridLayoutGroup: a grid layout, keeping its column/row count.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : LayoutGroup
    {
        public int constraintCount { get; set; } = 2;
    }
}
