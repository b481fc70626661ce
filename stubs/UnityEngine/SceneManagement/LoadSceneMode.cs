// Stand-in for the Unity engine's LoadSceneMode: replace the loaded scene or add to it.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }
}
