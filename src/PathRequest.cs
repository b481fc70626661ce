using System;
using System.Collections.Generic;

/// <summary>
/// A request for the paths across the board from a start position, to a target or up to a depth.
/// </summary>
public class PathRequest
{
    public enum ERequestType
    {
        EmptyTilePath
    }

    public ERequestType requestType;
    public Board board;
    public BoardPosition pathStart;
    public BoardPosition pathTarget;
    public int depth;
    // Gets the paths found.
    public Action<List<BoardPosition[]>> callback;
}
