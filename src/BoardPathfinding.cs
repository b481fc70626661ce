using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class handles pathfinding based on user selected game options and the play board logic.
/// </summary>
public class BoardPathfinding : MonoBehaviour
{
    private PathfindingGrid grid;
    private PathRequestManager requestManager;

    private void Awake()
    {
        requestManager = GetComponent<PathRequestManager>();
        grid = new PathfindingGrid();
    }

    /// <summary>
    /// Initialize a new pathfinding grid to compute.
    /// This grid is kept in memory between every place action (drags and taps).
    /// </summary>
    /// <param name="board">Game Board</param>
    /// <param name="blockByfairy">Did the player activate the fairy game option ? If so the fairy tile is blocked.</param>
    public void CreateGrid(Board board, bool blockByfairy = false)
    {
        grid.CreateGrid(board, blockByfairy);
    }

    /// <summary>
    /// Update a node occupation status (ex: a tile has been placed = the node is occupied)
    /// </summary>
    /// <param name="pos">Target board position to update</param>
    /// <param name="IsBuzzy">update occupation with this value</param>
    public void UpdateGrid(BoardPosition pos, bool IsBuzzy)
    {
        grid.UpdateOccupation(pos, IsBuzzy);
    }

    public void StartFindPath(PathRequest request)
    {
        FindPath(request);
    }

    /// <summary>
    /// Find all the possible target slots position and return the results.
    /// </summary>
    /// <param name="request">Holds the start position, the destination position (null in MAX DROP compute mode) and the max depth.</param>
    private void FindPath(PathRequest request)
    {
        PathRequest.ERequestType findMode = request.requestType;
        Board board = request.board;
        BoardPosition startPos = request.pathStart;
        BoardPosition targetPos = request.pathTarget;
        int maxDepth = request.depth;
        // Set here but not read anywhere in this method.
        bool isDepthMode = request.requestType == PathRequest.ERequestType.EmptyTilePath;

        List<BoardPosition[]> possiblePathList = new List<BoardPosition[]>();
        BoardPosition[] possiblePath = new BoardPosition[0];

        bool stopSearch = false;

        // Convert Board position  into internal pathfinding node
        // EX: tileData.position = {165,87} <=> PathfindingNode {8,19}
        PathfindingNode StartNode = grid.NodeFromBoard(startPos);
        PathfindingNode targetNode = targetPos != null ? grid.NodeFromBoard(targetPos) : null;

        // The open set is used as a stack: the last node added is the next one handled, which
        // makes the search depth first.
        List<PathfindingNode> openSet = new List<PathfindingNode>(grid.MaxSize);
        List<PathfindingNode> closeSet = new List<PathfindingNode>(grid.MaxSize);
        openSet.Add(StartNode);

        while (openSet.Count > 0)
        {
            // The loop condition already makes Count greater than 0, so this is never null.
            PathfindingNode currentNode = openSet.Count > 0 ? openSet[openSet.Count - 1] : null;

            if (currentNode == null)
            {
                continue;
            }
            // We reached the end, compute last node then break loop
            if(currentNode == targetNode)
            {
                // Reaching the target closes its path without adding the target to closeSet.
                // targetNode is cleared afterwards, so only the first path that reaches it is
                // taken.
                openSet.RemoveAt(openSet.Count - 1);
                stopSearch = true;
            }
            else
            {
                // DFS search (depth first search)
                // If the currentNode is already in the closeSet, all its neighbours have been explored:
                // remove it from both sets and go back to the previous node
                if (!closeSet.Contains(currentNode))
                {
                    closeSet.Add(currentNode);
                }
                else
                {
                    // Depth rewind
                    closeSet.RemoveAt(closeSet.Count - 1);
                    openSet.RemoveAt(openSet.Count - 1);
                    continue;
                }

                // if we reached max depth based on current tile colliders, end search prematurely
                // we start with depth of 1
                if (closeSet.Count == maxDepth + 1)
                {
                    stopSearch = true;
                }
                else
                {
                    bool hasNoNeighbour = true;

                    // Find all neighbor node (4) for current node
                    foreach (PathfindingNode neighbour in grid.GetNeighbours(currentNode))
                    {
                        // skip nodes already visited, free nodes and blocked nodes
                        if (closeSet.Contains(neighbour) || neighbour.freeTile || neighbour.isBlock)
                        {
                            continue;
                        }

                        hasNoNeighbour = false;
                        // continue searching
                        openSet.Add(neighbour);
                    }

                    // Dead end: store the current path as a result
                    if (hasNoNeighbour)
                    {
                        stopSearch = true;
                    }
                    else
                    {
                        continue;
                    }
                }
            }

            // Each recorded path is a copy of the current closeSet, from the start node to the
            // current node.
            if(stopSearch)
            {
                possiblePath = ConvertToBoardPosition(closeSet);
                possiblePathList.Add(possiblePath);
                targetNode = null;
                stopSearch = false;
            }          
        }

        requestManager.FinishedProcessingPath(request, possiblePathList);
    }

    /// <summary>
    /// Convert the internal pathfinding node positions in game board positions and return the result.
    /// </summary>
    private BoardPosition[] ConvertToBoardPosition(List<PathfindingNode> path)
    {
        List<BoardPosition> listPos = new List<BoardPosition>();

        for (int i = 0; i < path.Count; i++)
        {
            listPos.Add(path[i].boardPos);
        }

        return listPos.ToArray();
    }

    /// <summary>
    /// Octile distance with a cost of 10 for a straight step and 14 for a diagonal one. For
    /// example, (3,1) gives 14*1 + 10*2 = 34.
    /// </summary>
    private int GetDistance(PathfindingNode nodeA, PathfindingNode nodeB)
    {
        int distX = Mathf.Abs(nodeA.gridX - nodeB.gridX);
        int distY = Mathf.Abs(nodeA.gridY - nodeB.gridY);

        if (distX > distY)
            return 14 * distY + 10 * (distX - distY);
        return 14 * distX + 10 * (distY - distX);
    }
}
