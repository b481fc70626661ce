// Stand-in for the Unity engine's object lifecycle: message methods found by reflection (private
// instance methods, base classes searched, cached per type), AddComponent, activation, parenting
// and destruction with the messages the engine sends for each.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Host
    {
        /// <summary>
        /// Send can deliver only these messages. FixedUpdate, OnValidate and the physics and
        /// collision messages that Unity sends have no entry here, so they are never called through
        /// it.
        /// </summary>
        internal enum EMessage
        {
            Awake,
            OnEnable,
            Start,
            Update,
            LateUpdate,
            OnGUI,
            OnDisable,
            OnDestroy,
            OnApplicationQuit
        }

        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, MethodInfo[]> s_Messages = new Dictionary<Type, MethodInfo[]>();

        /// <summary>Calls the message method if the object's class declares one; an exception is
        /// logged, as the engine does. Answers what the method returned.</summary>
        internal static object Send(Object aTarget, EMessage aMessage)
        {
            MethodInfo[] tMethods;
            Type tType = aTarget.GetType();
            if (!s_Messages.TryGetValue(tType, out tMethods))
            {
                string[] tNames = Enum.GetNames(typeof(EMessage));
                tMethods = new MethodInfo[tNames.Length];
                for (int i = 0; i < tNames.Length; i++)
                {
                    tMethods[i] = FindMethod(tType, tNames[i], Type.EmptyTypes);
                }
                s_Messages[tType] = tMethods;
            }
            MethodInfo tMethod = tMethods[(int)aMessage];
            return tMethod == null ? null : Call(tMethod, aTarget, null);
        }

        internal static void SendByName(MonoBehaviour aTarget, string aName, object aParameter)
        {
            MethodInfo tMethod = FindMethod(aTarget.GetType(), aName, new[] { aParameter == null ? typeof(object) : aParameter.GetType() })
                ?? FindMethod(aTarget.GetType(), aName, Type.EmptyTypes);
            if (tMethod != null)
            {
                Call(tMethod, aTarget, tMethod.GetParameters().Length == 0 ? null : new[] { aParameter });
            }
        }

        private static MethodInfo FindMethod(Type aType, string aName, Type[] aParameters)
        {
            for (Type tType = aType; tType != null && tType != typeof(Object); tType = tType.BaseType)
            {
                MethodInfo tMethod = tType.GetMethod(aName, Declared, null, aParameters, null);
                if (tMethod != null)
                {
                    return tMethod;
                }
            }
            return null;
        }

        private static object Call(MethodInfo aMethod, object aTarget, object[] aArguments)
        {
            try
            {
                return aMethod.Invoke(aTarget, aArguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            return null;
        }

        internal static Component AddComponent(GameObject aObject, Type aType)
        {
            foreach (RequireComponent tRequire in aType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (aObject.GetComponent(tRequire.m_Type) == null)
                {
                    AddComponent(aObject, tRequire.m_Type);
                }
            }
            if (typeof(Transform).IsAssignableFrom(aType))
            {
                return aObject.transform;
            }
            Component tComponent = Attach(aObject, aType);
            FillSerializedFields(tComponent, aObject);
            if (aObject.activeInHierarchy)
            {
                Activate(tComponent);
            }
            return tComponent;
        }

        private static Component Attach(GameObject aObject, Type aType)
        {
            Component tComponent = (Component)Activator.CreateInstance(aType, true);
            tComponent.m_GameObject = aObject;
            aObject.m_Components.Add(tComponent);
            MonoBehaviour tBehaviour = tComponent as MonoBehaviour;
            if (tBehaviour != null)
            {
                s_Behaviours.Add(tBehaviour);
            }
            return tComponent;
        }

        private static void Activate(Component aComponent)
        {
            Behaviour tBehaviour = aComponent as Behaviour;
            if (tBehaviour == null || tBehaviour.m_Destroyed)
            {
                return;
            }
            if (!tBehaviour.m_Awoken)
            {
                tBehaviour.m_Awoken = true;
                Send(tBehaviour, EMessage.Awake);
            }
            if (tBehaviour.m_Enabled && !tBehaviour.m_OnEnableCalled && !tBehaviour.m_Destroyed && tBehaviour.gameObject.activeInHierarchy)
            {
                tBehaviour.m_OnEnableCalled = true;
                Send(tBehaviour, EMessage.OnEnable);
            }
        }

        private static void Deactivate(Component aComponent)
        {
            Behaviour tBehaviour = aComponent as Behaviour;
            if (tBehaviour == null)
            {
                return;
            }
            StopCoroutines(tBehaviour as MonoBehaviour, null);
            if (tBehaviour.m_OnEnableCalled)
            {
                tBehaviour.m_OnEnableCalled = false;
                Send(tBehaviour, EMessage.OnDisable);
            }
        }

        internal static void SetActive(GameObject aObject, bool aValue)
        {
            if (aObject.m_ActiveSelf == aValue)
            {
                return;
            }
            bool tBefore = aObject.activeInHierarchy;
            aObject.m_ActiveSelf = aValue;
            if (tBefore != aObject.activeInHierarchy)
            {
                HierarchyChanged(aObject, !tBefore);
            }
        }

        /// <summary>Runs Awake/OnEnable (or OnDisable) on the components of the object and of its
        /// children that are active themselves.</summary>
        private static void HierarchyChanged(GameObject aObject, bool aActive, bool aRoot = true)
        {
            if ((!aRoot && !aObject.m_ActiveSelf) || aObject.m_Destroyed)
            {
                return;
            }
            foreach (Component tComponent in aObject.m_Components.ToArray())
            {
                if (aActive != aObject.activeInHierarchy)
                {
                    return;
                }
                if (aActive)
                {
                    Activate(tComponent);
                }
                else
                {
                    Deactivate(tComponent);
                }
            }
            foreach (Transform tChild in aObject.transform.m_Children.ToArray())
            {
                HierarchyChanged(tChild.gameObject, aActive, false);
            }
        }

        internal static void SetEnabled(Behaviour aBehaviour, bool aValue)
        {
            if (aBehaviour.m_Enabled == aValue)
            {
                return;
            }
            aBehaviour.m_Enabled = aValue;
            if (aBehaviour.m_GameObject == null || !aBehaviour.m_Awoken || !aBehaviour.m_GameObject.activeInHierarchy)
            {
                return;
            }
            if (aValue && !aBehaviour.m_OnEnableCalled)
            {
                aBehaviour.m_OnEnableCalled = true;
                Send(aBehaviour, EMessage.OnEnable);
            }
            else if (!aValue && aBehaviour.m_OnEnableCalled)
            {
                aBehaviour.m_OnEnableCalled = false;
                Send(aBehaviour, EMessage.OnDisable);
            }
        }

        internal static void SetParent(Transform aTransform, Transform aParent, bool aWorldPositionStays)
        {
            if (aParent == aTransform.m_Parent || (aParent != null && aParent.IsBelow(aTransform)))
            {
                return;
            }
            bool tBefore = aTransform.gameObject.activeInHierarchy;
            Vector3 tPosition = aTransform.position;
            Quaternion tRotation = aTransform.rotation;
            Vector3 tScale = aTransform.LossyScale();
            Link(aTransform, aParent);
            if (aWorldPositionStays)
            {
                aTransform.position = tPosition;
                aTransform.rotation = tRotation;
                Vector3 tParentScale = aParent == null ? Vector3.one : aParent.LossyScale();
                aTransform.localScale = new Vector3(Ratio(tScale.x, tParentScale.x), Ratio(tScale.y, tParentScale.y), Ratio(tScale.z, tParentScale.z));
            }
            if (tBefore != aTransform.gameObject.activeInHierarchy)
            {
                HierarchyChanged(aTransform.gameObject, !tBefore);
            }
        }

        private static void Link(Transform aTransform, Transform aParent)
        {
            if (aTransform.m_Parent != null)
            {
                aTransform.m_Parent.m_Children.Remove(aTransform);
            }
            aTransform.m_Parent = aParent;
            if (aParent != null)
            {
                aParent.m_Children.Add(aTransform);
            }
        }

        private static float Ratio(float aValue, float aScale)
        {
            return aScale == 0f ? aValue : aValue / aScale;
        }

        internal static void KeepOnLoad(Object aTarget)
        {
            GameObject tObject = aTarget as GameObject ?? (aTarget is Component ? ((Component)aTarget).gameObject : null);
            if (tObject == null)
            {
                return;
            }
            if (tObject.transform.m_Parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            tObject.m_KeepOnLoad = true;
        }

        internal static void Destroy(Object aObject, float aDelay)
        {
            if (aObject != null)
            {
                s_PendingDestroys.Add(new KeyValuePair<Object, float>(aObject, Time.time + aDelay));
            }
        }

        private static void ProcessDestroys()
        {
            List<KeyValuePair<Object, float>> tDue = s_PendingDestroys.FindAll(p => p.Value <= Time.time);
            s_PendingDestroys.RemoveAll(p => p.Value <= Time.time);
            foreach (KeyValuePair<Object, float> tPending in tDue)
            {
                DestroyNow(tPending.Key);
            }
        }

        internal static void DestroyNow(Object aObject)
        {
            if (aObject == null)
            {
                return;
            }
            if (aObject is GameObject)
            {
                DestroyGameObject((GameObject)aObject);
            }
            else if (aObject is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + aObject.name + "'.");
            }
            else if (aObject is Component)
            {
                DestroyComponent((Component)aObject);
                ((Component)aObject).gameObject.m_Components.Remove((Component)aObject);
            }
            else
            {
                if (aObject is ScriptableObject)
                {
                    Send(aObject, EMessage.OnDisable);
                    Send(aObject, EMessage.OnDestroy);
                }
                aObject.m_Destroyed = true;
            }
        }

        private static void DestroyGameObject(GameObject aObject)
        {
            if (aObject.m_BeingDestroyed || aObject.m_Destroyed)
            {
                return;
            }
            aObject.m_BeingDestroyed = true;
            foreach (Component tComponent in aObject.m_Components.ToArray())
            {
                Deactivate(tComponent);
            }
            foreach (Component tComponent in aObject.m_Components.ToArray())
            {
                DestroyComponent(tComponent);
            }
            foreach (Transform tChild in aObject.transform.m_Children.ToArray())
            {
                DestroyGameObject(tChild.gameObject);
            }
            Link(aObject.transform, null);
            aObject.transform.m_Destroyed = true;
            aObject.m_Destroyed = true;
        }

        private static void DestroyComponent(Component aComponent)
        {
            if (aComponent.m_Destroyed || aComponent is Transform)
            {
                return;
            }
            Deactivate(aComponent);
            Behaviour tBehaviour = aComponent as Behaviour;
            if (tBehaviour != null && tBehaviour.m_Awoken)
            {
                Send(tBehaviour, EMessage.OnDestroy);
            }
            aComponent.m_Destroyed = true;
        }
    }
}
