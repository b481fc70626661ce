// Stand-in for the Unity engine's player loop: the host keeps the live objects and runs frames.
// One frame: Time advances, then Starts, Updates, coroutine steps, LateUpdates, OnGUIs (a layout
// event, an event per GUI input handed in, a repaint event), end-of-frame coroutine steps, pending destroys and pending scene
// loads. Host is the only API the engine stand-in adds beyond the engine's own names.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Host
    {
        /// <summary>The fixed length of a frame in seconds (Time.unscaledDeltaTime).</summary>
        public const float FrameTime = 1f / 30f;

        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        private static readonly List<string> s_SceneOrder = new List<string>();
        private static readonly List<KeyValuePair<Object, float>> s_PendingDestroys = new List<KeyValuePair<Object, float>>();
        private static readonly List<SceneLoad> s_PendingLoads = new List<SceneLoad>();
        private static bool s_InFrame;
        private static string s_ActiveScene;

        /// <summary>True once Application.Quit was called; Run and RunUntil stop after the frame.</summary>
        public static bool IsQuitting { get; private set; }

        /// <summary>The folder that Application.persistentDataPath answers.</summary>
        public static string SaveFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Save");

        /// <summary>Registers the builder that SceneManager.LoadScene runs for that scene name.</summary>
        public static void RegisterScene(string aName, Action aBuild)
        {
            if (!s_Scenes.ContainsKey(aName))
            {
                s_SceneOrder.Add(aName);
            }
            s_Scenes[aName] = aBuild;
        }

        /// <summary>Runs that many frames, or fewer if the program quits.</summary>
        public static void Run(int aFrames)
        {
            for (int i = 0; i < aFrames && !IsQuitting; i++)
            {
                Frame();
            }
        }

        /// <summary>Runs frames until the condition holds (checked before each frame), the program
        /// quits or aMaxFrames have run; answers whether the condition held.</summary>
        public static bool RunUntil(Func<bool> aCondition, int aMaxFrames)
        {
            for (int i = 0; i < aMaxFrames && !IsQuitting; i++)
            {
                if (aCondition())
                {
                    return true;
                }
                Frame();
            }
            return aCondition();
        }

        /// <summary>Destroys every object and clears all state (scenes, clock, quit flag), for tests.</summary>
        public static void Reset()
        {
            s_InFrame = true;
            for (int i = 0; i < 3; i++)
            {
                foreach (GameObject tObject in s_Objects.ToArray())
                {
                    if (tObject.transform.m_Parent == null)
                    {
                        DestroyGameObject(tObject);
                    }
                }
            }
            foreach (GameObject tObject in s_Objects)
            {
                tObject.m_Destroyed = true;
                tObject.m_Components.ForEach(c => c.m_Destroyed = true);
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Scenes.Clear();
            s_SceneOrder.Clear();
            s_PendingDestroys.Clear();
            s_PendingLoads.Clear();
            s_InFrame = false;
            s_ActiveScene = null;
            IsQuitting = false;
            Time.time = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            ResetInput();
            SceneManager.ClearSceneLoaded();
        }

        internal static void Quit()
        {
            if (IsQuitting)
            {
                return;
            }
            // Quitting only raises the flag and sends OnApplicationQuit, so objects stay alive and
            // get no OnDisable or OnDestroy, unlike Unity, which tears the scene down after
            // OnApplicationQuit.
            IsQuitting = true;
            foreach (MonoBehaviour tBehaviour in s_Behaviours.ToArray())
            {
                if (!tBehaviour.m_Destroyed)
                {
                    Send(tBehaviour, EMessage.OnApplicationQuit);
                }
            }
        }

        private static void Frame()
        {
            s_Objects.RemoveAll(o => o.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_InFrame = true;
            Time.frameCount++;
            // Time advances by the same fixed step every frame, however long the frame took in
            // real time, unlike Unity, where deltaTime is the measured length of the previous
            // frame.
            Time.time += Time.deltaTime;
            MonoBehaviour[] tBehaviours = s_Behaviours.ToArray();
            foreach (MonoBehaviour tBehaviour in tBehaviours)
            {
                if (!tBehaviour.m_Started && tBehaviour.m_OnEnableCalled && !tBehaviour.m_Destroyed)
                {
                    tBehaviour.m_Started = true;
                    System.Collections.IEnumerator tRoutine = Send(tBehaviour, EMessage.Start) as System.Collections.IEnumerator;
                    if (tRoutine != null)
                    {
                        StartCoroutine(tBehaviour, tRoutine);
                    }
                }
            }
            // No FixedUpdate or physics step runs in this loop, unlike Unity, which calls
            // FixedUpdate zero or more times per frame before Update.
            SendToStarted(tBehaviours, EMessage.Update);
            StepCoroutines(false);
            SendToStarted(tBehaviours, EMessage.LateUpdate);
            foreach (GUIInput tPass in GUIPasses())
            {
                s_GUIInput = tPass;
                Event.current = new Event { type = tPass.Type };
                SendToStarted(tBehaviours, EMessage.OnGUI);
            }
            Event.current = null;
            StepCoroutines(true);
            ProcessDestroys();
            EndInputFrame();
            s_InFrame = false;
            SceneLoad[] tLoads = s_PendingLoads.ToArray();
            s_PendingLoads.Clear();
            foreach (SceneLoad tLoad in tLoads)
            {
                DoLoad(tLoad);
            }
        }

        private static void SendToStarted(MonoBehaviour[] aBehaviours, EMessage aMessage)
        {
            foreach (MonoBehaviour tBehaviour in aBehaviours)
            {
                if (tBehaviour.m_Started && tBehaviour.m_OnEnableCalled && !tBehaviour.m_Destroyed)
                {
                    Send(tBehaviour, aMessage);
                }
            }
        }

        internal static void Register(GameObject aObject)
        {
            s_Objects.Add(aObject);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject tObject in s_Objects.ToArray())
            {
                if (!tObject.m_Destroyed)
                {
                    yield return tObject;
                }
            }
        }

        /// <summary>The live objects of that type (GameObjects or components) on active objects.</summary>
        internal static IEnumerable<Object> FindObjects(Type aType)
        {
            foreach (GameObject tObject in LiveObjects())
            {
                if (!tObject.activeInHierarchy)
                {
                    continue;
                }
                if (aType.IsInstanceOfType(tObject))
                {
                    yield return tObject;
                }
                foreach (Component tComponent in tObject.m_Components.ToArray())
                {
                    if (aType.IsInstanceOfType(tComponent) && !tComponent.m_Destroyed)
                    {
                        yield return tComponent;
                    }
                }
            }
        }

        internal static void LoadScene(string aName, LoadSceneMode aMode, AsyncOperation aOperation)
        {
            SceneLoad tLoad = new SceneLoad { Name = aName, Mode = aMode, Operation = aOperation };
            if (s_InFrame || aOperation != null)
            {
                s_PendingLoads.Add(tLoad);
            }
            else
            {
                // Outside a frame, a synchronous load builds the scene at once, whereas Unity
                // always completes LoadScene in the next frame.
                DoLoad(tLoad);
            }
        }

        internal static string SceneName(int aBuildIndex)
        {
            return aBuildIndex >= 0 && aBuildIndex < s_SceneOrder.Count ? s_SceneOrder[aBuildIndex] : null;
        }

        internal static Scene ActiveScene()
        {
            return new Scene(s_ActiveScene, s_ActiveScene == null ? -1 : s_SceneOrder.IndexOf(s_ActiveScene));
        }

        private static void DoLoad(SceneLoad aLoad)
        {
            Action tBuild;
            if (aLoad.Name == null || !s_Scenes.TryGetValue(aLoad.Name, out tBuild))
            {
                Debug.LogError("Scene '" + aLoad.Name + "' couldn't be loaded because it has not been registered with the host.");
                return;
            }
            if (aLoad.Mode == LoadSceneMode.Single)
            {
                foreach (GameObject tObject in s_Objects.ToArray())
                {
                    if (!tObject.m_Destroyed && tObject.transform.m_Parent == null && !tObject.m_KeepOnLoad)
                    {
                        DestroyGameObject(tObject);
                    }
                }
                s_ActiveScene = aLoad.Name;
            }
            try
            {
                tBuild();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            if (aLoad.Operation != null)
            {
                aLoad.Operation.Complete();
            }
            SceneManager.RaiseSceneLoaded(new Scene(aLoad.Name, s_SceneOrder.IndexOf(aLoad.Name)), aLoad.Mode);
        }

        private struct SceneLoad
        {
            public string Name;
            public LoadSceneMode Mode;
            public AsyncOperation Operation;
        }
    }
}
