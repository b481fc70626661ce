/// <summary>
/// Errors that the online services report with EGlobalEvent.OnAsmodeeError.
/// </summary>
public enum EErrorAsmodee
{
    GameServer_ConnectionFailed
}
