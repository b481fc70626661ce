using System.Collections.Generic;

/// <summary>
/// One full route the dragon can take from its tile, with its branching points and each player's
/// score change along it.
/// </summary>
public class DragonPath
{
    public int PathId;
    public List<BoardPosition> m_CalculatedPath = new List<BoardPosition>();
    // Index in m_CalculatedPath of a branching point -> the position there.
    public Dictionary<int, BoardPosition> m_IntersectionByIndex = new Dictionary<int, BoardPosition>();
    public Dictionary<CarcPlayer, float> m_ScoreAjustement = new Dictionary<CarcPlayer, float>();

    /// <summary>
    /// Weight the deciding player gives to aOtherPlayer's score change on this path: its own loss
    /// counts against it, the others' for it.
    /// </summary>
    public float GetRatioPathScore(CarcPlayer aDecidingPlayer, CarcPlayer aOtherPlayer)
    {
        return aDecidingPlayer == aOtherPlayer ? 1f : -1f;
    }
}
