/// <summary>
/// An occupied position next to a free cell of a field, with the number of tiles that fit that cell.
/// </summary>
public class AttackAnchor
{
    public BoardPosition position;
    public int fittingTileToAttackCount;
}
