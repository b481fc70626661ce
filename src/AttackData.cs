/// <summary>
/// A region that attacks a field.
/// </summary>
public class AttackData
{
}
