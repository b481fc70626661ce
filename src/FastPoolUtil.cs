using System.Collections.Generic;

/// <summary>
/// Pools of short-lived board positions, tile data and tile lists that the board search reuses.
/// </summary>
public static class FastPoolUtil
{
    static readonly Stack<BoardPosition> s_BoardPositions = new Stack<BoardPosition>();
    static readonly Stack<TileData> s_TileDatas = new Stack<TileData>();

    public static BoardPosition GetBoardPosition()
    {
        return s_BoardPositions.Count > 0 ? s_BoardPositions.Pop() : new BoardPosition();
    }

    public static TileData GetTileData()
    {
        return s_TileDatas.Count > 0 ? s_TileDatas.Pop() : new TileData();
    }

    public static void Put(BoardPosition aPosition)
    {
        s_BoardPositions.Push(aPosition);
    }

    /// <summary>Takes back a list of tile copies; the list itself is cleared.</summary>
    public static void Put(List<TileData> aTiles)
    {
        aTiles.Clear();
    }
}
