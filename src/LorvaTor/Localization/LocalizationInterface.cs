using allalor.localization.driver;
using allalor.localization.driver.loaders;
using UnityEngine;

namespace LorvaTor.Localization
{
    /// <summary>
    /// The game's access to its text: one language file loaded at boot, keys of the form
    /// "SECTION/ID". A key with no text is returned as it is.
    /// </summary>
    public static class LocalizationInterface
    {
        private const string RESOURCE_FOLDER = "Localization";

        private static LocalizationDriver m_Driver;

        /// <summary>
        /// Loads the text of the language chosen in the settings (DataSettings.m_Language): 1 is
        /// "fr", 3 is "de", every other index "en", as the settings' other per-language choices do.
        /// A language whose text file does not ship shows the English text.
        /// </summary>
        public static void Initialize(int aLanguageIndex)
        {
            string tLanguage = aLanguageIndex == 1 ? "fr" : aLanguageIndex == 3 ? "de" : "en";
            if (Resources.Load<TextAsset>(RESOURCE_FOLDER + "/" + tLanguage) == null)
            {
                tLanguage = "en";
            }
            m_Driver = new LocalizationDriver(new UnityResourcesJsonLocalizationLoader(), RESOURCE_FOLDER, tLanguage);
            m_Driver.LoadSection(tLanguage, delegate(bool aLoaded) { });
        }

        public static string GetLocalizedText(string aKey)
        {
            int tSeparator = aKey != null ? aKey.IndexOf('/') : -1;
            string tText;
            if (tSeparator >= 0 && TryGetText(aKey.Substring(0, tSeparator), aKey.Substring(tSeparator + 1), out tText))
            {
                return tText;
            }
            return aKey;
        }

        /// <summary>
        /// Gets the text of an id in a section, or the id itself when there is none.
        /// </summary>
        public static string GetLocalizedText(string aSection, string aId)
        {
            string tText;
            return TryGetText(aSection, aId, out tText) ? tText : aId;
        }

        private static bool TryGetText(string aSection, string aId, out string aText)
        {
            aText = null;
            return aId != null && m_Driver != null && m_Driver.TryGetString(aSection, aId, out aText);
        }
    }
}
