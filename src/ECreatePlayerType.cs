/// <summary>
/// Kind of seat a player is created for.
/// </summary>
public enum ECreatePlayerType
{
    None = 0,
    AIEasy = 1,
    AIMedium = 2,
    AIHard = 3,
    AIExpert = 4
}
