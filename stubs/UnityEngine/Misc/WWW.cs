// Stand-in for the Unity engine's WWW download: the host has no network, so every request ends at
// once with an error and no text.
namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url)
        {
            error = "No network in the host: " + url;
        }

        public string error { get; private set; }

        public string text
        {
            get { return string.Empty; }
        }
    }
}
