// Stand-in for the Unity engine's serialized data: fills the references that a scene or prefab
// would have set, and copies objects for Instantiate.
// Filling (when a component is added, before its Awake), for each serialized field (public or
// [SerializeField], not static, readonly or [NonSerialized]) that is null: GameObject -> a new child
// object; Transform/RectTransform -> a new child's transform; other component -> a new child with
// that component; ScriptableObject -> a new instance (filled likewise); other engine object
// (Sprite, Material, Texture2D, Mesh...) -> a blank one when it has a parameterless constructor;
// string -> ""; List<T>/T[] -> empty; [Serializable] class outside System.* -> a new instance,
// filled likewise. Abstract types, a type already being filled on the current chain, and anything
// deeper than three levels are left null. Children are named after the field and are active. A
// [Serializable] class already set (by an initializer) is filled likewise, as the engine's
// serializer would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Host
    {
        private const int MaxFillDepth = 3;
        private static readonly List<Type> s_FillChain = new List<Type>();
        private static readonly Dictionary<Type, FieldInfo[]> s_SerializedFields = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, FieldInfo[]> s_AllFields = new Dictionary<Type, FieldInfo[]>();

        internal static void FillSerializedFields(object aTarget, GameObject aOwner)
        {
            Type tType = aTarget.GetType();
            if (s_FillChain.Contains(tType) || s_FillChain.Count > MaxFillDepth)
            {
                return;
            }
            s_FillChain.Add(tType);
            try
            {
                foreach (FieldInfo tField in SerializedFields(tType))
                {
                    object tCurrent = tField.GetValue(aTarget);
                    if (tCurrent == null)
                    {
                        object tValue = NewFieldValue(tField.FieldType, tField.Name, aOwner);
                        if (tValue != null)
                        {
                            tField.SetValue(aTarget, tValue);
                        }
                    }
                    else if (!(tCurrent is Object) && IsSerializableClass(tCurrent.GetType()))
                    {
                        FillSerializedFields(tCurrent, aOwner);
                    }
                }
            }
            finally
            {
                s_FillChain.RemoveAt(s_FillChain.Count - 1);
            }
        }

        private static object NewFieldValue(Type aType, string aName, GameObject aOwner)
        {
            if (aType == typeof(string))
            {
                return string.Empty;
            }
            if (aType.IsArray)
            {
                return Array.CreateInstance(aType.GetElementType(), 0);
            }
            if (aType.IsGenericType && aType.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(aType);
            }
            if (aType.IsAbstract || aType.IsInterface || s_FillChain.Contains(aType) || s_FillChain.Count > MaxFillDepth)
            {
                return null;
            }
            if (aType == typeof(GameObject))
            {
                return NewChild(aOwner, aName);
            }
            if (typeof(Transform).IsAssignableFrom(aType))
            {
                return NewChild(aOwner, aName).transform;
            }
            if (typeof(Component).IsAssignableFrom(aType))
            {
                return AddComponent(NewChild(aOwner, aName), aType);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(aType))
            {
                ScriptableObject tAsset = ScriptableObject.CreateInstance(aType);
                tAsset.name = aName;
                FillSerializedFields(tAsset, aOwner);
                return tAsset;
            }
            if (typeof(Object).IsAssignableFrom(aType) || IsSerializableClass(aType))
            {
                if (aType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                {
                    return null;
                }
                object tValue = Activator.CreateInstance(aType, true);
                if (tValue is Object)
                {
                    ((Object)tValue).name = aName;
                }
                else
                {
                    FillSerializedFields(tValue, aOwner);
                }
                return tValue;
            }
            return null;
        }

        private static GameObject NewChild(GameObject aOwner, string aName)
        {
            GameObject tChild = new GameObject(aName);
            if (aOwner != null)
            {
                Link(tChild.transform, aOwner.transform);
            }
            return tChild;
        }

        private static bool IsSerializableClass(Type aType)
        {
            return aType.IsClass && aType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(aType)
                && (aType.Namespace == null || !aType.Namespace.StartsWith("System", StringComparison.Ordinal));
        }

        private static FieldInfo[] SerializedFields(Type aType)
        {
            FieldInfo[] tFields;
            if (!s_SerializedFields.TryGetValue(aType, out tFields))
            {
                List<FieldInfo> tList = new List<FieldInfo>();
                foreach (FieldInfo tField in OwnFields(aType))
                {
                    if (!tField.IsInitOnly && (tField.Attributes & FieldAttributes.NotSerialized) == 0 && (tField.IsPublic || tField.IsDefined(typeof(SerializeField), true)))
                    {
                        tList.Add(tField);
                    }
                }
                tFields = tList.ToArray();
                s_SerializedFields[aType] = tFields;
            }
            return tFields;
        }

        /// <summary>The instance fields that a class and its bases declare below the engine's own bases.</summary>
        private static FieldInfo[] OwnFields(Type aType)
        {
            FieldInfo[] tFields;
            if (!s_AllFields.TryGetValue(aType, out tFields))
            {
                List<FieldInfo> tList = new List<FieldInfo>();
                for (Type tType = aType; tType != null && tType != typeof(object) && tType != typeof(Object) && tType != typeof(Component)
                    && tType != typeof(Behaviour) && tType != typeof(MonoBehaviour) && tType != typeof(ScriptableObject); tType = tType.BaseType)
                {
                    tList.AddRange(tType.GetFields(Declared));
                }
                tFields = tList.ToArray();
                s_AllFields[aType] = tFields;
            }
            return tFields;
        }

        /// <summary>Instantiate: a GameObject (or a component's GameObject) is copied with its children,
        /// names and active flags; each component's serialized fields are copied (every field for the
        /// engine's own components), references into the copied hierarchy pointing at the copies,
        /// lists, arrays and [Serializable] objects copied. Then the copies get Awake and OnEnable.
        /// Any other object is copied member by member.</summary>
        internal static Object Clone(Object aOriginal, Transform aParent, bool aWorldPositionStays, Vector3? aPosition, Quaternion? aRotation)
        {
            if (aOriginal == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject tSource = aOriginal as GameObject ?? (aOriginal is Component ? ((Component)aOriginal).gameObject : null);
            if (tSource == null)
            {
                Object tCopy = aOriginal.MemberwiseCopy();
                tCopy.name = aOriginal.name + "(Clone)";
                return tCopy;
            }
            Dictionary<Object, Object> tMap = new Dictionary<Object, Object>();
            GameObject tRoot = CopyTree(tSource, tMap);
            tRoot.name = tSource.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> tPair in tMap)
            {
                if (tPair.Key is Component && !(tPair.Key is Transform))
                {
                    CopyFields(tPair.Key, tPair.Value, tMap, tPair.Key.GetType().Assembly == typeof(Host).Assembly, 0);
                }
            }
            Transform tTransform = tRoot.transform;
            if (aParent == null || aWorldPositionStays || aPosition.HasValue)
            {
                Link(tTransform, aParent);
                tTransform.position = aPosition ?? tSource.transform.position;
                tTransform.rotation = aRotation ?? tSource.transform.rotation;
            }
            else
            {
                Link(tTransform, aParent);
            }
            if (tRoot.activeInHierarchy)
            {
                HierarchyChanged(tRoot, true);
            }
            return tMap[aOriginal];
        }

        private static GameObject CopyTree(GameObject aSource, Dictionary<Object, Object> aMap)
        {
            GameObject tCopy = new GameObject(aSource.name);
            tCopy.layer = aSource.layer;
            tCopy.m_ActiveSelf = aSource.m_ActiveSelf;
            aMap[aSource] = tCopy;
            aMap[aSource.transform] = tCopy.transform;
            tCopy.transform.localPosition = aSource.transform.localPosition;
            tCopy.transform.localRotation = aSource.transform.localRotation;
            tCopy.transform.localScale = aSource.transform.localScale;
            foreach (Component tComponent in aSource.m_Components)
            {
                if (!(tComponent is Transform) && !tComponent.m_Destroyed)
                {
                    Component tClone = Attach(tCopy, tComponent.GetType());
                    if (tComponent is Behaviour)
                    {
                        ((Behaviour)tClone).m_Enabled = ((Behaviour)tComponent).m_Enabled;
                    }
                    aMap[tComponent] = tClone;
                }
            }
            foreach (Transform tChild in aSource.transform.m_Children)
            {
                Link(CopyTree(tChild.gameObject, aMap).transform, tCopy.transform);
            }
            return tCopy;
        }

        private static void CopyFields(object aSource, object aCopy, Dictionary<Object, Object> aMap, bool aAllFields, int aDepth)
        {
            Type tType = aSource.GetType();
            foreach (FieldInfo tField in aAllFields ? OwnFields(tType) : SerializedFields(tType))
            {
                if (!tField.IsInitOnly)
                {
                    tField.SetValue(aCopy, CopyValue(tField.GetValue(aSource), aMap, aDepth));
                }
            }
        }

        private static object CopyValue(object aValue, Dictionary<Object, Object> aMap, int aDepth)
        {
            if (aValue == null)
            {
                return null;
            }
            Object tObject = aValue as Object;
            if (!ReferenceEquals(tObject, null))
            {
                Object tCopy;
                return aMap.TryGetValue(tObject, out tCopy) ? tCopy : tObject;
            }
            Type tType = aValue.GetType();
            if (tType.IsArray)
            {
                Array tSource = (Array)aValue;
                Array tArray = Array.CreateInstance(tType.GetElementType(), tSource.Length);
                for (int i = 0; i < tSource.Length; i++)
                {
                    tArray.SetValue(CopyValue(tSource.GetValue(i), aMap, aDepth), i);
                }
                return tArray;
            }
            if (tType.IsGenericType && tType.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList tList = (IList)Activator.CreateInstance(tType);
                foreach (object tItem in (IList)aValue)
                {
                    tList.Add(CopyValue(tItem, aMap, aDepth));
                }
                return tList;
            }
            if (tType.IsGenericType && (tType.GetGenericTypeDefinition() == typeof(Dictionary<,>) || tType.GetGenericTypeDefinition() == typeof(HashSet<>)))
            {
                // Dictionary and HashSet values are copied with their contents. Unity does not
                // serialize those types, so its clone keeps whatever the field initializer made.
                return Activator.CreateInstance(tType, aValue);
            }
            // Past seven nested levels, the instance itself falls through to the end and is shared
            // between the original and the copy. Unity's serializer instead stops only at its
            // depth limit of ten.
            if (IsSerializableClass(tType) && aDepth < 7 && tType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object tCopy = Activator.CreateInstance(tType, true);
                CopyFields(aValue, tCopy, aMap, false, aDepth + 1);
                return tCopy;
            }
            // Any other reference value, such as an instance of a class without [Serializable], is
            // handed to the copy as the same instance. Unity does not serialize such fields, so
            // its clone keeps the value its field initializer gave.
            return aValue;
        }
    }
}
