/*
 * A mutable grid coordinate with value equality, so instances with the same x and y compare equal
 * and hash alike. It also offers a four-neighbour adjacency test and two text forms.
 */
using UnityEngine;

public class BoardPosition
{
    // Creating a default one if needed.
    public BoardPosition(){}

    public BoardPosition(int aX, int aY)
    {
        x = aX;
        y = aY;
    }
    
    public int x;
    public int y;

    #region IEquatable
    /// <summary>
    /// True only for orthogonal neighbours: same row with x off by one, or same column with y off
    /// by one. Diagonals and the same cell give false.
    /// </summary>
    public bool IsAdjacentTo(BoardPosition pos)
    {
        bool isAdjacent = false;
        if (pos.x == x-1 || pos.x == x+1)
        {
        	if(pos.y == y) isAdjacent = true;
        }

        if (pos.y == y-1 || pos.y == y+1)
        {
            if(pos.x == x) isAdjacent = true;
        }
        
        return isAdjacent;
    }

    public override bool Equals(object aPos)
    {
        if (aPos == null)
        {
            return false;
        }

        // If parameter cannot be cast to Point return false.
        BoardPosition p = aPos as BoardPosition;
        if (p == null)
        {
            return false;
        }

        // Return true if the fields match:
        return (x == p.x) && (y == p.y);
    }

    public override int GetHashCode()
    {
        int hash = 269;
        hash = (hash * 47) + x.GetHashCode();
        hash = (hash * 47) + y.GetHashCode();
        return hash;    
    }


    public override string ToString()
    {
        // For x 3 and y 4 this gives "{x:3, y:4}", and ToString2 gives "{3,4}".
        return "{x:" + x + ", y:" + y + "}";
    }

    public string ToString2()
    {
        return "{" + x + "," + y + "}";
    }

    #endregion
}
