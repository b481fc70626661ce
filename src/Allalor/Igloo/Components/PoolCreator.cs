/*
 * Hands out objects by EPooledObject and takes them back, reusing deactivated ones. InitPool fills
 * each entry's stack up to its initial count. GetObject pops a free object, or makes one from the
 * entry's prefab or, without a prefab, from parts added by type. ReturnObject puts an object it
 * handed out back on its type's stack. Free objects and objects out are both tracked, so
 * ClearPools can destroy them all.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Allalor.Igloo.Components
{
    /// <summary>
    /// Keeps pools of objects made from prefabs, one pool per EPooledObject. An object taken is
    /// active; an object returned is deactivated and kept for the next taker.
    /// </summary>
    public class PoolCreator : MonoBehaviour
    {
        [System.Serializable]
        public class PoolEntry
        {
            public EPooledObject m_Type;
            public GameObject m_Prefab;
            /// <summary>
            /// How many free objects InitPool keeps ready for this type; GetObject makes more when
            /// the stack runs dry.
            /// </summary>
            public int m_InitialCount;
        }

        public List<PoolEntry> m_Pools = new List<PoolEntry>();

        Dictionary<EPooledObject, Stack<GameObject>> m_Free = new Dictionary<EPooledObject, Stack<GameObject>>();
        /// <summary>
        /// Objects handed out, each with the type whose stack ReturnObject pushes it back on; an
        /// object not in here is ignored on return.
        /// </summary>
        Dictionary<GameObject, EPooledObject> m_Taken = new Dictionary<GameObject, EPooledObject>();

        public void InitPool()
        {
            foreach (PoolEntry aEntry in m_Pools)
            {
                Stack<GameObject> aFree = GetFree(aEntry.m_Type);
                // Counting from the objects already free makes a second call top up rather than
                // add: with 3 free and an initial count of 5, only 2 are made. Entries with the
                // same type share one stack.
                for (int i = aFree.Count; i < aEntry.m_InitialCount; i++)
                {
                    GameObject aObject = Create(aEntry, aEntry.m_Type);
                    aObject.SetActive(false);
                    aFree.Push(aObject);
                }
            }
            if (ApplicationManager.useDebugLog)
            {
                Debug.Log(name + "::InitPool " + m_Pools.Count + " pool(s)");
            }
        }

        public GameObject GetObject(EPooledObject aType)
        {
            Stack<GameObject> aFree = GetFree(aType);
            // With no entry for aType, Find gives null and Create builds the object from parts.
            GameObject aObject = aFree.Count > 0 ? aFree.Pop() : Create(m_Pools.Find(t => t.m_Type == aType), aType);
            aObject.SetActive(true);
            m_Taken[aObject] = aType;
            return aObject;
        }

        public void ReturnObject(GameObject aObject)
        {
            EPooledObject aType;
            // A null object, one not from this pool, or one already returned leaves the pool
            // unchanged, because a return removes the object from m_Taken.
            if (aObject == null || !m_Taken.TryGetValue(aObject, out aType))
            {
                return;
            }
            m_Taken.Remove(aObject);
            aObject.SetActive(false);
            // Back under the pool's transform, away from whatever parent its taker gave it.
            aObject.transform.SetParent(transform);
            GetFree(aType).Push(aObject);
        }

        public void ClearPools()
        {
            foreach (Stack<GameObject> aFree in m_Free.Values)
            {
                foreach (GameObject aObject in aFree)
                {
                    Destroy(aObject);
                }
            }
            // Objects still out are destroyed too, so their takers must not use them after this.
            foreach (GameObject aObject in m_Taken.Keys)
            {
                Destroy(aObject);
            }
            m_Free.Clear();
            m_Taken.Clear();
        }

        Stack<GameObject> GetFree(EPooledObject aType)
        {
            Stack<GameObject> aFree;
            if (!m_Free.TryGetValue(aType, out aFree))
            {
                aFree = new Stack<GameObject>();
                m_Free[aType] = aFree;
            }
            return aFree;
        }

        GameObject Create(PoolEntry aEntry, EPooledObject aType)
        {
            GameObject aObject;
            if (aEntry != null && aEntry.m_Prefab != null)
            {
                aObject = Instantiate(aEntry.m_Prefab);
            }
            else
            {
                aObject = new GameObject(aType.ToString());
                AddParts(aObject, aType);
            }
            aObject.transform.SetParent(transform);
            return aObject;
        }

        /// <summary>
        /// The parts of an object the pool has no prefab for: a meeple of the type the pool entry
        /// stands for, turned towards the camera and bouncing, the floating region score or a
        /// tiles-left entry.
        /// </summary>
        static void AddParts(GameObject aObject, EPooledObject aType)
        {
            // The first meeple type mapped to aType gets the meeple parts; otherwise the score and
            // tiles-left checks follow, and a type matching none of them stays an empty object.
            foreach (EMeepleType aMeepleType in System.Enum.GetValues(typeof(EMeepleType)))
            {
                if (aMeepleType != EMeepleType.None && CarcAgent.GetMeeplePoolObject(aMeepleType) == aType)
                {
                    aObject.AddComponent<Meeple>().MeepleType = aMeepleType;
                    aObject.AddComponent<OrientMeepleTowardsCam>();
                    aObject.AddComponent<MeepleBounce>();
                    return;
                }
            }
            if (aType == EPooledObject.ERegionScore)
            {
                aObject.AddComponent<RegionScore>();
            }
            else if (aType == EPooledObject.ETileLeftHud)
            {
                aObject.AddComponent<TileRemaining>();
            }
        }
    }
}
