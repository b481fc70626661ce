using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace allalor.igloo.managers
{
    /// <summary>
    /// Changes the loaded scene; objects kept across loads (the managers and their screens) stay.
    /// </summary>
    public class GameSceneManager : MonoSingleton<GameSceneManager>
    {
        public void ChangeSceneWithoutTransition(EScene aScene)
        {
            if (ApplicationManager.useDebugLog)
            {
                Debug.Log("GameSceneManager::ChangeSceneWithoutTransition " + aScene);
            }
            SceneManager.LoadScene(aScene.ToString());
        }

        /// <summary>
        /// Loads the scene, lets it run its first frame, then calls aOnLoaded when given.
        /// </summary>
        public IEnumerator ChangeSceneWithoutTransitionAsync(EScene aScene, Action aOnLoaded)
        {
            ChangeSceneWithoutTransition(aScene);
            yield return null;
            if (aOnLoaded != null)
            {
                aOnLoaded();
            }
        }
    }
}
