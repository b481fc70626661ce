using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands path requests to the BoardPathfinding beside it, on a grid of the request's board, and
/// gives the paths found to the request's callback.
/// </summary>
public class PathRequestManager : MonoBehaviour
{
    /// <summary>
    /// The fairy's tile is blocked and aLeftTiles count as free (no path goes through them).
    /// </summary>
    public void RequestPaths(PathRequest aRequest, List<BoardPosition> aLeftTiles)
    {
        BoardPathfinding tPathfinding = GetComponent<BoardPathfinding>();
        tPathfinding.CreateGrid(aRequest.board, true);
        foreach (BoardPosition tPosition in aLeftTiles)
        {
            tPathfinding.UpdateGrid(tPosition, false);
        }
        tPathfinding.StartFindPath(aRequest);
    }

    public void FinishedProcessingPath(PathRequest aRequest, List<BoardPosition[]> aPaths)
    {
        aRequest.callback(aPaths);
    }
}
