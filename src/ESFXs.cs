/// <summary>
/// The sound effects SoundManager plays.
/// </summary>
public enum ESFXs
{
    ChatOpen,
    Click,
    Eye,
    FeatureCompleted,
    LowClock,
    MeeplePlaced,
    OptionsOpen,
    PlayerTurn,
    PointsScored,
    Validation,
}
