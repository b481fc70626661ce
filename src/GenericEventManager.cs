using System;
using System.Collections.Generic;

/// <summary>
/// Carries global events: listeners register per event, with or without an argument. A dispatch
/// reaches the listeners without argument and those whose argument type fits the dispatched value.
/// </summary>
public class GenericEventManager : MonoSingleton<GenericEventManager>
{
    Dictionary<EGlobalEvent, List<Delegate>> m_Listeners = new Dictionary<EGlobalEvent, List<Delegate>>();

    public void AddListener(EGlobalEvent aEvent, Action aListener)
    {
        Add(aEvent, aListener);
    }

    public void AddListener<T>(EGlobalEvent aEvent, Action<T> aListener)
    {
        Add(aEvent, aListener);
    }

    public void RemoveListener(EGlobalEvent aEvent, Action aListener)
    {
        Remove(aEvent, aListener);
    }

    public void RemoveListener<T>(EGlobalEvent aEvent, Action<T> aListener)
    {
        Remove(aEvent, aListener);
    }

    public void Dispatch(EGlobalEvent aEvent)
    {
        foreach (Delegate aListener in GetListeners(aEvent))
        {
            Action aAction = aListener as Action;
            if (aAction != null)
            {
                aAction();
            }
        }
    }

    public void Dispatch<T>(EGlobalEvent aEvent, T aValue)
    {
        foreach (Delegate aListener in GetListeners(aEvent))
        {
            if (aListener is Action)
            {
                ((Action)aListener)();
            }
            else if (aListener is Action<T>)
            {
                ((Action<T>)aListener)(aValue);
            }
        }
    }

    void Add(EGlobalEvent aEvent, Delegate aListener)
    {
        List<Delegate> aList;
        if (!m_Listeners.TryGetValue(aEvent, out aList))
        {
            aList = new List<Delegate>();
            m_Listeners[aEvent] = aList;
        }
        aList.Add(aListener);
    }

    void Remove(EGlobalEvent aEvent, Delegate aListener)
    {
        List<Delegate> aList;
        if (m_Listeners.TryGetValue(aEvent, out aList))
        {
            aList.Remove(aListener);
        }
    }

    /// <summary>A copy, so a listener may add or remove listeners while it runs.</summary>
    List<Delegate> GetListeners(EGlobalEvent aEvent)
    {
        List<Delegate> aList;
        return m_Listeners.TryGetValue(aEvent, out aList) ? new List<Delegate>(aList) : new List<Delegate>();
    }
}
