// Stand-in for the Unity engine's Coroutine: a routine the host steps over frames; yielding it
// waits for it to finish.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal float m_WaitUntil;
        internal int m_StepFrame;
        internal bool m_SteppedAtEnd;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour aOwner, IEnumerator aRoutine)
        {
            m_Owner = aOwner;
            m_Routine = aRoutine;
            m_Stack.Push(aRoutine);
        }
    }
}
