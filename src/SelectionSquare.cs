using UnityEngine;

// Selection square for follower.
public class SelectionSquare : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Null until a position is assigned.
    /// </summary>
    protected BoardPosition m_Pos = null;
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the position of this selection square.
    /// </summary>
	public BoardPosition Position
    {
        get { return m_Pos; }
        set { m_Pos = value; }
    }
    #endregion
}
