/// <summary>
/// A tile of another region next to a free cell of a field, from which the field can be attacked.
/// </summary>
public class AttackSlotData
{
    public TileData tileData;
}
