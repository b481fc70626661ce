/// <summary>
/// Localization sections; the names are the section names in the localization files.
/// </summary>
public enum ELocalizationSection
{
    UI_HUD,
    Error_msg
}
