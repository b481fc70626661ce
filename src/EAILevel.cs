/// <summary>
/// Strength of an AI player; the value indexes GameInstance.AICanvasByType. Two spellings per level.
/// </summary>
public enum EAILevel
{
    Easy = 0,
    Medium = 1,
    Hard = 2,
    Expert = 3,
    Novice = Easy,
    Intermediate = Medium,
    Advanced = Hard
}
