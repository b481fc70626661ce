/// <summary>
/// Screens reported to analytics that are no EScreen.
/// </summary>
public enum AmplitudeScreen
{
    not_applicable,
    InGame,
    TutorialConfirmationPopup,
}
