using System.Collections.Generic;

/// <summary>
/// A free board position where the current tile fits, with the rotations that fit there.
/// </summary>
public class TileConnection
{
    public BoardPosition m_Pos;
    public List<ETileEdge> m_Rotation = new List<ETileEdge>();
}
