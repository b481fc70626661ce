// Stand-in for the Unity engine's WWW download: the host has no network, so it reads file:// URLs
// from this machine's disk and ends every other request at once with an error and no text.
namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url)
        {
            string tPath = url.StartsWith("file://") ? new System.Uri(url).LocalPath : null;
            if (tPath != null && System.IO.File.Exists(tPath))
            {
                text = System.IO.File.ReadAllText(tPath);
            }
            else
            {
                error = "No network in the host: " + url;
            }
        }

        public string error { get; private set; }

        public string text { get; private set; } = string.Empty;
    }
}
