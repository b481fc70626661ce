using allalor.screenmanager;
using LorvaTor.Localization;

/// <summary>
/// Text of a string id in a localization section; an id with no text is returned as it is.
/// </summary>
public static class LocalizationUtil
{
    public static string LocalizeString(ELocalizationSection aSection, string aId)
    {
        return LocalizationInterface.GetLocalizedText(aSection.ToString(), aId);
    }

    public static string LocalizeString(ELocalizationSections.ESections aSection, string aId)
    {
        return LocalizationInterface.GetLocalizedText(aSection.ToString(), aId);
    }
}
