// Stand-in for the Unity engine's TextAsset: the content of a file shipped as a resource.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(byte[] aBytes)
        {
            bytes = aBytes;
        }

        public byte[] bytes { get; private set; }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(bytes); }
        }
    }
}
