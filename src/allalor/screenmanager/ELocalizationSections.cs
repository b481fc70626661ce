namespace allalor.screenmanager
{
    /// <summary>
    /// Localization sections, and per section the string ids the code names.
    /// </summary>
    public static class ELocalizationSections
    {
        public enum ESections
        {
            UI_HUD
        }

        public enum UI_HUD
        {
            CARC_UI_CREATE_ONLINE_GAME_OPTIONS_MIN_RANK_NO_RESTRICT,
            CARC_UI_CREATE_ONLINE_GAME_OPTIONS_MIN_RANK_SETTING,
            CARC_UI_CREATE_ONLINE_GAME_OPTIONS_MIN_RANK_UNRANKED,
            CARC_UI_ONLINE_UPDATE_VERSION
        }
    }
}
