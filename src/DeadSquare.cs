using UnityEngine;

// An empty square that appears on empty space close to the "available area".
public class DeadSquare : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Null until a position is assigned.
    /// </summary>
    protected BoardPosition m_Pos = null;
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the position of this dead square.
    /// </summary>
    public BoardPosition Position
    {
        get { return m_Pos; }
        set { m_Pos = value; }
    }
    #endregion
}
