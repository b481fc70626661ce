// Replacement for the Node Editor Framework's NodeSide: the side of a node a port sits on.
namespace NodeEditorFramework
{
    public enum NodeSide
    {
        Left = 4,
        Top = 3,
        Right = 2,
        Bottom = 1
    }
}
