// Stand-in for the Unity engine's MonoBehaviour: the base of the game's scripts. The host calls
// their message methods (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy,
// OnApplicationQuit) and steps their coroutines (see Host).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine up to its first yield at once, then steps it in the frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.m_Done = true;
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Host.StopCoroutines(this, routine);
        }

        public void StopAllCoroutines()
        {
            Host.StopCoroutines(this, null);
        }
    }
}
