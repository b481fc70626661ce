using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Receives the paths BoardPathfinding found for a request.
/// </summary>
public class PathRequestManager : MonoBehaviour
{
    public void FinishedProcessingPath(PathRequest aRequest, List<BoardPosition[]> aPaths)
    {
        throw new System.NotImplementedException();
    }
}
