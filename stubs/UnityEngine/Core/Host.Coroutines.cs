// Stand-in for the Unity engine's coroutine scheduler: a routine runs to its first yield when
// started, then resumes on null (next frame), WaitForSeconds (Time.time), WaitForEndOfFrame (after
// LateUpdate), a nested IEnumerator (run inside it), a Coroutine or AsyncOperation (once done).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Host
    {
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();

        internal static Coroutine StartCoroutine(MonoBehaviour aOwner, IEnumerator aRoutine)
        {
            if (aRoutine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (aOwner.m_GameObject == null || !aOwner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + aOwner.name + "' is inactive!");
                return null;
            }
            Coroutine tCoroutine = new Coroutine(aOwner, aRoutine);
            s_Coroutines.Add(tCoroutine);
            Step(tCoroutine, false);
            return tCoroutine;
        }

        internal static void StopCoroutines(MonoBehaviour aOwner, IEnumerator aRoutine)
        {
            if (aOwner == null)
            {
                return;
            }
            foreach (Coroutine tCoroutine in s_Coroutines)
            {
                if (tCoroutine.m_Owner == aOwner && (aRoutine == null || tCoroutine.m_Routine == aRoutine))
                {
                    tCoroutine.m_Done = true;
                }
            }
        }

        /// <summary>Steps the ready coroutines; passes repeat while a coroutine waiting on another
        /// one that has just finished can go on.</summary>
        private static void StepCoroutines(bool aEndOfFrame)
        {
            bool tFirst = true;
            bool tStepped = true;
            while (tStepped)
            {
                tStepped = false;
                foreach (Coroutine tCoroutine in s_Coroutines.ToArray())
                {
                    if (!tCoroutine.m_Done && (tFirst || tCoroutine.m_Wait is Coroutine) && IsReady(tCoroutine, aEndOfFrame))
                    {
                        Step(tCoroutine, aEndOfFrame);
                        tStepped = true;
                    }
                }
                tFirst = false;
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        private static bool IsReady(Coroutine aCoroutine, bool aEndOfFrame)
        {
            object tWait = aCoroutine.m_Wait;
            if (tWait is WaitForEndOfFrame)
            {
                return aEndOfFrame && !(aCoroutine.m_StepFrame == Time.frameCount && aCoroutine.m_SteppedAtEnd);
            }
            if (aEndOfFrame || aCoroutine.m_StepFrame == Time.frameCount)
            {
                return false;
            }
            if (tWait is WaitForSeconds)
            {
                return Time.time >= aCoroutine.m_WaitUntil;
            }
            if (tWait is Coroutine)
            {
                return ((Coroutine)tWait).m_Done;
            }
            if (tWait is AsyncOperation)
            {
                return ((AsyncOperation)tWait).isDone;
            }
            // Any other yield value resumes on the next frame here. Unity holds WaitForFixedUpdate
            // until after the next physics step.
            return true;
        }

        private static void Step(Coroutine aCoroutine, bool aEndOfFrame)
        {
            while (!aCoroutine.m_Done)
            {
                IEnumerator tTop = aCoroutine.m_Stack.Peek();
                bool tMoved;
                try
                {
                    tMoved = tTop.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    aCoroutine.m_Done = true;
                    return;
                }
                if (aCoroutine.m_Done)
                {
                    return;
                }
                if (!tMoved)
                {
                    aCoroutine.m_Stack.Pop();
                    if (aCoroutine.m_Stack.Count == 0)
                    {
                        aCoroutine.m_Done = true;
                        return;
                    }
                    continue;
                }
                object tYield = tTop.Current;
                if (tYield is IEnumerator)
                {
                    aCoroutine.m_Stack.Push((IEnumerator)tYield);
                    continue;
                }
                aCoroutine.m_Wait = tYield;
                if (tYield is WaitForSeconds)
                {
                    aCoroutine.m_WaitUntil = Time.time + ((WaitForSeconds)tYield).m_Seconds;
                }
                aCoroutine.m_StepFrame = Time.frameCount;
                aCoroutine.m_SteppedAtEnd = aEndOfFrame;
                return;
            }
        }
    }
}
