// Stand-in for the Unity engine's Resources: loads a resource by its path (without extension)
// from the "Resources" folder that ships beside the program.
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>The folder that holds the resources; the program's own folder by default.</summary>
        public static string RootFolder = Path.Combine(System.AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string aPath) where T : Object
        {
            if (typeof(T) != typeof(TextAsset) || string.IsNullOrEmpty(aPath))
            {
                return null;
            }
            string tFolder = Path.GetDirectoryName(Path.Combine(RootFolder, aPath));
            string tName = Path.GetFileName(aPath);
            if (!Directory.Exists(tFolder))
            {
                return null;
            }
            foreach (string tFile in Directory.GetFiles(tFolder, tName + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(tFile) == tName)
                {
                    return new TextAsset(File.ReadAllBytes(tFile)) { name = tName } as T;
                }
            }
            return null;
        }

        /// <summary>Nothing is cached, so this completes at once.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation tOperation = new AsyncOperation();
            tOperation.Complete();
            return tOperation;
        }
    }
}
