// Stand-in for the Unity engine's SceneManager: loading a scene destroys the objects not kept with
// DontDestroyOnLoad and runs the builder registered with Host.RegisterScene, at the end of the
// current frame (at once between frames; LoadSceneAsync at the end of the next frame).
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return Host.ActiveScene();
        }

        public static void LoadScene(string sceneName)
        {
            Host.LoadScene(sceneName, LoadSceneMode.Single, null);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Host.LoadScene(sceneName, mode, null);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.LoadScene(Host.SceneName(sceneBuildIndex), LoadSceneMode.Single, null);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation tOperation = new AsyncOperation();
            Host.LoadScene(sceneName, mode, tOperation);
            return tOperation;
        }

        internal static void RaiseSceneLoaded(Scene aScene, LoadSceneMode aMode)
        {
            if (sceneLoaded != null)
            {
                sceneLoaded(aScene, aMode);
            }
        }

        internal static void ClearSceneLoaded()
        {
            sceneLoaded = null;
        }
    }
}
