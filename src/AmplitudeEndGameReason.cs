/// <summary>
/// Why a match stopped, for analytics.
/// </summary>
public enum AmplitudeEndGameReason
{
    quit,
}
