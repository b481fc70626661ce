// Stand-in for the Unity engine's ScriptableObject: a data object outside the hierarchy.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        /// <summary>Creates the object and runs its Awake and OnEnable, as the engine does.</summary>
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject tObject = (ScriptableObject)Activator.CreateInstance(type, true);
            tObject.name = string.Empty;
            Host.Send(tObject, Host.EMessage.Awake);
            Host.Send(tObject, Host.EMessage.OnEnable);
            return tObject;
        }
    }
}
