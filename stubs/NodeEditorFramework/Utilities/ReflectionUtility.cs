// Part of the Node Editor Framework replacement: finds types in the loaded assemblies (node,
// canvas and connection types live in the program's assembly, not in this one).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NodeEditorFramework.Utilities
{
    internal static class ReflectionUtility
    {
        private static IEnumerable<Type> AllTypes()
        {
            foreach (Assembly tAssembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] tTypes;
                try
                {
                    tTypes = tAssembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    tTypes = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type tType in tTypes)
                {
                    yield return tType;
                }
            }
        }

        /// <summary>The classes that can be made with new() and derive from or implement aBase (aBase included).</summary>
        public static List<Type> GetConcreteTypes(Type aBase)
        {
            return AllTypes().Where(t => aBase.IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null).ToList();
        }

        /// <summary>The type with this full name, or null.</summary>
        public static Type FindType(string aFullName)
        {
            return AllTypes().FirstOrDefault(t => t.FullName == aFullName);
        }
    }
}
