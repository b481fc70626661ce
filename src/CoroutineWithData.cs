/*
 * Runs the target enumerator as a coroutine on the owner, keeping its latest yielded value
 * readable through the public result field.
 */
using System.Collections;
using UnityEngine;


public class CoroutineWithData
{
    public Coroutine m_Coroutine
    {
        get;
        private set;
    }

    public object m_Resutl;
    private IEnumerator m_Target;

    public CoroutineWithData(MonoBehaviour _Owner, IEnumerator _Target)
    {
        m_Target = _Target;
        m_Coroutine = _Owner.StartCoroutine(Run());
    }

    private IEnumerator Run()
    {
        while (m_Target.MoveNext())
        {
            // Set before yielding, so it still holds the last yielded value once the target
            // finishes.
            m_Resutl = m_Target.Current;
            yield return m_Resutl;
        }
    }
}
