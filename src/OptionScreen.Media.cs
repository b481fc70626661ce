/*
 * Social-link handlers for the options screen: each button logs a menu navigation event to the
 * analytics manager, then opens a URL taken from the application configuration. Only the Facebook
 * handler chooses between two URLs, based on an installed-package check that can succeed only on
 * Android.
 */
using UnityEngine;


public partial class OptionScreen
{
    #region Android Methods
    /// <summary>
    /// Android-only: asks the PackageManager for every installed package and compares names
    /// exactly. It walks the full list on each call. Off Android it answers false.
    /// </summary>
    private bool CheckPackageAppIsPresent(string package)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return false;
        }
        // The current activity is reached through UnityPlayer's static field over the Java bridge;
        // its package manager supplies the installed-package list.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        // Flags of 0 request basic PackageInfo entries, which is enough because only packageName
        // is read from each.
        AndroidJavaObject appList = context.Call<AndroidJavaObject>("getInstalledPackages", 0);
        int appListSize = appList.Call<int>("size");
        for (int i = 0; i < appListSize; i++)
        {
            AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get", i);
            string target = appInfo.Get<string>("packageName");
            if (target.CompareTo(package) == 0)
            {
                return true;
            }
        }
        return false;
    }
    #endregion
    #region Buttons Methods
    public void OnFacebookClick()
    {
        // The event is logged before the URL opens, so it is recorded even if the app then loses
        // focus.
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.OptionScreen, AmplitudeScreen.not_applicable, AmplitudeNavAction.facebook_icon, AmplitudeOtherAction.open_facebook_link_page);

        // When the Facebook app is installed, the mobile URL is used so the link can open in the
        // app. Otherwise the web URL is used.
        if (CheckPackageAppIsPresent("com.facebook.katana"))
        {
            // Off Android the package check always answers false, so this mobile URL is used only
            // on Android devices with the app present.
            Application.OpenURL(MonoSingleton<ApplicationManager>.Instance.Configuration.URLConfig.m_URLFacebookMobile);
        }
        else
        {
            Application.OpenURL(MonoSingleton<ApplicationManager>.Instance.Configuration.URLConfig.m_URLFacebook);
        }
    }

    public void OnTwitterClick()
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.OptionScreen, AmplitudeScreen.not_applicable, AmplitudeNavAction.twitter_icon, AmplitudeOtherAction.open_twitter_link_page);
        // Unlike the other links, this URL comes from a method call on the config entry rather
        // than a plain field.
        Application.OpenURL(MonoSingleton<ApplicationManager>.Instance.Configuration.URLConfig.m_URLTwitter.GetURLTwitter());
    }
    public void OnYouTubeClick()
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.OptionScreen, AmplitudeScreen.not_applicable, AmplitudeNavAction.youtube_icon, AmplitudeOtherAction.open_youtube_link_page);
        Application.OpenURL(MonoSingleton<ApplicationManager>.Instance.Configuration.URLConfig.m_URLYoutube);
    }
    public void OnInstagramClick()
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, EScreen.OptionScreen, AmplitudeScreen.not_applicable, AmplitudeNavAction.instagram_icon, AmplitudeOtherAction.open_instagram_link_page);
        Application.OpenURL(MonoSingleton<ApplicationManager>.Instance.Configuration.URLConfig.m_URLInstagram);
    }


    #endregion
}
