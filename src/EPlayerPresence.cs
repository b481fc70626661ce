/// <summary>
/// Where an online player is.
/// </summary>
public enum EPlayerPresence
{
    Offline,
    Online,
    InGame
}
