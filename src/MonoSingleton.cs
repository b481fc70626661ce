using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the game's managers: one live instance per type, created on first use when the scene
/// holds none, and kept across scene loads.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T m_Instance;

    public static bool IsInstantiated
    {
        get { return m_Instance != null; }
    }

    public static T Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject aObject = new GameObject(typeof(T).Name);
                // Awake registers the new component as the instance.
                T aComponent = aObject.AddComponent<T>();
                if (m_Instance == null)
                {
                    m_Instance = aComponent;
                }
            }
            return m_Instance;
        }
    }

    protected virtual void Awake()
    {
        if (m_Instance != null && m_Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        m_Instance = this as T;
        DontDestroyOnLoad(gameObject);
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(typeof(T).Name + "::Init");
        }
        Init();
    }

    protected virtual void Init()
    {
    }

    protected virtual void OnDestroy()
    {
        if (m_Instance == this)
        {
            m_Instance = null;
        }
    }

    /// <summary>
    /// Ends once the application has finished booting, that is once every boot manager is ready.
    /// </summary>
    protected virtual IEnumerator WaitAllManagerIsReady()
    {
        yield return null;
        while (MonoSingleton<ApplicationManager>.Instance.IsAppBoot)
        {
            yield return null;
        }
    }
}
