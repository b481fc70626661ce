// Stand-in for the Unity engine's GameObject: a named node of the hierarchy that holds components.
// Every object's transform is a RectTransform, since the scenes that would tell UI objects apart
// are not there.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_KeepOnLoad;
        internal bool m_BeingDestroyed;
        private readonly Transform m_Transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Host.Register(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type tType in components)
            {
                AddComponent(tType);
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any int is kept here, whereas Unity accepts only layers 0 to 31 and logs an error for
        /// any other value.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            Host.SetActive(this, value);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Host.AddComponent(this, typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return Host.AddComponent(this, componentType);
        }

        public T GetComponent<T>()
        {
            foreach (Component tComponent in m_Components)
            {
                if (tComponent is T && !tComponent.m_Destroyed)
                {
                    return (T)(object)tComponent;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component tComponent in m_Components)
            {
                if (type.IsInstanceOfType(tComponent) && !tComponent.m_Destroyed)
                {
                    return tComponent;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> tList = new List<T>();
            Collect(tList, false, true);
            return tList.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> tList = new List<T>();
            Collect(tList, includeInactive, false);
            return tList.Count > 0 ? tList[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> tList = new List<T>();
            Collect(tList, includeInactive, false);
            return tList.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            Collect(result, includeInactive, false);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform tNode = m_Transform; tNode != null; tNode = tNode.m_Parent)
            {
                if (tNode.gameObject.activeInHierarchy)
                {
                    T tFound = tNode.gameObject.GetComponent<T>();
                    if (tFound != null)
                    {
                        return tFound;
                    }
                }
            }
            return default(T);
        }

        /// <summary>Calls the method of that name on every script of this object and its active children.</summary>
        public void BroadcastMessage(string methodName, object parameter)
        {
            List<MonoBehaviour> tList = new List<MonoBehaviour>();
            Collect(tList, false, false);
            foreach (MonoBehaviour tBehaviour in tList)
            {
                Host.SendByName(tBehaviour, methodName, parameter);
            }
        }

        /// <summary>The first active object with that name (or path "a/b" from a root object).</summary>
        public static GameObject Find(string name)
        {
            string[] tParts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject tObject in Host.LiveObjects())
            {
                if (!tObject.activeInHierarchy || tObject.name != tParts[0] || (tParts.Length > 1 && tObject.m_Transform.m_Parent != null))
                {
                    continue;
                }
                if (tParts.Length == 1)
                {
                    return tObject;
                }
                Transform tChild = tObject.m_Transform.Find(tParts[1]);
                if (tChild != null && tChild.gameObject.activeInHierarchy)
                {
                    return tChild.gameObject;
                }
            }
            return null;
        }

        internal void Collect<T>(List<T> aList, bool aIncludeInactive, bool aSelfOnly)
        {
            if (!aIncludeInactive && !aSelfOnly && !activeInHierarchy)
            {
                return;
            }
            foreach (Component tComponent in m_Components)
            {
                if (tComponent is T && !tComponent.m_Destroyed)
                {
                    aList.Add((T)(object)tComponent);
                }
            }
            if (aSelfOnly)
            {
                return;
            }
            foreach (Transform tChild in m_Transform.m_Children)
            {
                tChild.gameObject.Collect(aList, aIncludeInactive, false);
            }
        }
    }
}
