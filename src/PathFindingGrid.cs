using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Grid used by <see cref="BoardPathfinding"/> class.
/// The grid update values on the fly when changes are made to the board. (<see cref="BoardPathfinding.UpdateGrid"/>)
/// </summary>
public class PathfindingGrid
{
	public int gridSizeX;
	public int gridSizeY;

    private int minPosX = Int32.MaxValue;
    private int minPosY = Int32.MaxValue;
    private int maxPosX = -Int32.MaxValue;
    private int maxPosY = -Int32.MaxValue;

    private PathfindingNode[,] grid;
    
    public List<PathfindingNode> path;

    public int MaxSize
    {
        // Total node count, used as the starting capacity of the search lists.
        get { return gridSizeX * gridSizeY; }
    }

    /// <summary>
    /// Finds the bounding box of the placed tiles and pads it by 2 on each side. Bounds 5..7 become
    /// 3..9, so gridSize is 7.
    /// </summary>
    private void InitLimit(Board board)
    {
        minPosX = Int32.MaxValue;
        minPosY = Int32.MaxValue;
        maxPosX = -Int32.MaxValue;
        maxPosY = -Int32.MaxValue;

        List<BoardPosition> keys = board.TileGrid.Keys.ToList();
        
        for (int i = 0; i < keys.Count; i++)
        {
            //invalid pos
            if(keys[i].x > board.m_TileContainer.Length ||
                keys[i].y > board.m_TileContainer.Length)
            {
                continue;
            }

            if (keys[i].x <= minPosX)
            {
                minPosX = keys[i].x;
            }
            if (keys[i].x > maxPosX)
            {
                maxPosX = keys[i].x;
            }

            if (keys[i].y <= minPosY)
            {
               minPosY = keys[i].y;
            }
            if (keys[i].y > maxPosY)
            {
                maxPosY = keys[i].y;
            }
        }

        minPosX -= 2;
        maxPosX += 2;
        minPosY -= 2;
        maxPosY += 2;
        
        gridSizeX = Mathf.Abs(maxPosX - minPosX) + 1;
        gridSizeY = Mathf.Abs(maxPosY - minPosY) + 1;
    }
    
    /// <summary>
    /// Computes the grid size we need in regards to the already placed tiles positions.
    /// Then evaluate every node and set it with its current state :
    /// free = no tile placed at this position.
    /// blockByFairy = the fairy stands on this position, this node may not be used.
    /// </summary>
    public void CreateGrid(Board board, bool BlockByFairy = false)
    {
        // FairyPos stays null when there is no fairy. BlockByFairy is then forced to false, so it
        // is never read.
        BoardPosition FairyPos = null;
        if(board.m_Fairy != null)
        {
            FairyPos = board.m_Fairy.MeepleSlot.TileDataRef.Position;
        }
        else
        {
            BlockByFairy = false;
        }

        InitLimit(board);

        grid = new PathfindingNode[gridSizeX, gridSizeY];

        for (int x = 0; x < gridSizeX; x++)
        {
            for (int y = 0; y < gridSizeY; y++)
            {
                // Grid index (x, y) matches board position (x + minPosX, y + minPosY).
                BoardPosition p = new BoardPosition(x + minPosX, y + minPosY);
                bool tilePlaced = board.TileGrid.ContainsKey(p);
                bool blockFairy = BlockByFairy && (p.x == FairyPos.x && p.y == FairyPos.y);
                grid[x, y] = new PathfindingNode(!tilePlaced, p, x, y, blockFairy);
            }
        }
    }

    public void UpdateOccupation(BoardPosition pos, bool isBuzzy)
    {
        // A position outside the grid maps to node [0,0], so an update there changes the corner
        // node.
        NodeFromBoard(pos).freeTile = !isBuzzy;
    }

    /// <summary>
    /// Returns all adjacent nodes of <paramref name="node"/> in directions, up/down/right/left
    /// </summary>
    /// <param name="node">Target node</param>
    public List<PathfindingNode> GetNeighbours(PathfindingNode node)
    {
        // Only the four side neighbours are returned. Diagonals and the node itself are skipped,
        // and so are cells past the grid edge.
        List<PathfindingNode> neighbours = new List<PathfindingNode>();

        for (int x = -1; x <= 1; x++)
        {
            for (int y = -1; y <= 1; y++)
            {     
                if(Mathf.Abs(x) + Mathf.Abs(y) > 1)
                {
                    continue;
                }

                if (Mathf.Abs(x) + Mathf.Abs(y) == 0)
                {
                    continue;
                }

                int checkX = node.gridX + x;
                int checkY = node.gridY + y;

                if (checkX >= 0 && checkX < gridSizeX && checkY >= 0 && checkY < gridSizeY)
                {
                    neighbours.Add(grid[checkX, checkY]);
                }
            }
        }

        return neighbours;
    }

    /// <summary>
    /// Returns the node correspondding to the board position, by removing the node offset origin
    /// </summary>
    /// <param name="pos">Board position to transform</param>
    /// <returns></returns>
    public PathfindingNode NodeFromBoard(BoardPosition pos)
    {
        if(pos.x - minPosX >= gridSizeX ||
            pos.x - minPosX < 0 ||
            pos.y - minPosY >= gridSizeY ||
            pos.y - minPosY < 0)
        {
            // Positions outside the grid all map to the padded corner node, which is why callers
            // never get a null back.
            return grid[0, 0];
        }

        return grid[pos.x - minPosX, pos.y - minPosY];
    }
}
