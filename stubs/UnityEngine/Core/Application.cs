// Stand-in for the Unity engine's Application: a desktop, non-mobile player without a browser.
// Quit makes the host stop running frames; the data path is the host's save folder; OpenURL only
// logs the URL.
namespace UnityEngine
{
    public static class Application
    {
        public static bool isMobilePlatform
        {
            get { return false; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static string persistentDataPath
        {
            get { return Host.SaveFolder; }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            Host.Quit();
        }
    }
}
