/// <summary>
/// Commands that screens send to the online session through AsmodeeManager.
/// </summary>
public enum EDowCommand
{
    SendChatMessage
}
