// Stand-in for the Unity engine's Scene: the name and build index (registration order) of a scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string aName, int aBuildIndex)
        {
            name = aName;
            buildIndex = aBuildIndex;
        }

        public string name { get; private set; }

        public int buildIndex { get; private set; }

        public bool isLoaded
        {
            get { return name != null; }
        }
    }
}
