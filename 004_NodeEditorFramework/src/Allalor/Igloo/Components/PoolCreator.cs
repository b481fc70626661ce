using System;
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
            public int m_InitialCount;
        }

        public List<PoolEntry> m_Pools = new List<PoolEntry>();

        /// <summary>The component that a pooled type's prefab holds, which its takers look up.</summary>
        static readonly Dictionary<EPooledObject, Type> s_PrefabComponents = new Dictionary<EPooledObject, Type>()
        {
            { EPooledObject.ETileLeftHud, typeof(TileRemaining) },
        };

        Dictionary<EPooledObject, Stack<GameObject>> m_Free = new Dictionary<EPooledObject, Stack<GameObject>>();
        Dictionary<GameObject, EPooledObject> m_Taken = new Dictionary<GameObject, EPooledObject>();

        public void InitPool()
        {
            foreach (PoolEntry aEntry in m_Pools)
            {
                Stack<GameObject> aFree = GetFree(aEntry.m_Type);
                for (int i = aFree.Count; i < aEntry.m_InitialCount; i++)
                {
                    GameObject aObject = Create(aEntry.m_Type, aEntry);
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
            GameObject aObject = aFree.Count > 0 ? aFree.Pop() : Create(aType, m_Pools.Find(t => t.m_Type == aType));
            aObject.SetActive(true);
            m_Taken[aObject] = aType;
            return aObject;
        }

        public void ReturnObject(GameObject aObject)
        {
            EPooledObject aType;
            if (aObject == null || !m_Taken.TryGetValue(aObject, out aType))
            {
                return;
            }
            m_Taken.Remove(aObject);
            aObject.SetActive(false);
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

        /// <summary>
        /// A copy of the entry's prefab; without one, a new object with the component that prefab
        /// holds.
        /// </summary>
        GameObject Create(EPooledObject aType, PoolEntry aEntry)
        {
            GameObject aObject = aEntry != null && aEntry.m_Prefab != null ? Instantiate(aEntry.m_Prefab) : new GameObject(aType.ToString());
            Type aComponent;
            if ((aEntry == null || aEntry.m_Prefab == null) && s_PrefabComponents.TryGetValue(aType, out aComponent))
            {
                aObject.AddComponent(aComponent);
            }
            aObject.transform.SetParent(transform);
            return aObject;
        }
    }
}
