/// <summary>
/// One cell of the pathfinding grid: the board position it stands for, its grid indices, whether it
/// holds no tile and whether it is blocked.
/// </summary>
public class PathfindingNode
{
    public bool freeTile;
    public BoardPosition boardPos;
    public int gridX;
    public int gridY;
    public bool isBlock;

    public PathfindingNode(bool aFreeTile, BoardPosition aBoardPos, int aGridX, int aGridY, bool aIsBlock)
    {
        freeTile = aFreeTile;
        boardPos = aBoardPos;
        gridX = aGridX;
        gridY = aGridY;
        isBlock = aIsBlock;
    }
}
