// Replacement for the Node Editor Framework's ConnectionTypes: finds every connection type
// declaration in the loaded assemblies and looks them up by identifier.
using System;
using System.Collections.Generic;
using NodeEditorFramework.Utilities;

namespace NodeEditorFramework
{
    public static class ConnectionTypes
    {
        private static Dictionary<string, IConnectionTypeDeclaration> s_Types;

        public static void FetchConnectionTypes()
        {
            s_Types = new Dictionary<string, IConnectionTypeDeclaration>();
            foreach (Type tType in ReflectionUtility.GetConcreteTypes(typeof(IConnectionTypeDeclaration)))
            {
                IConnectionTypeDeclaration tDeclaration = (IConnectionTypeDeclaration)Activator.CreateInstance(tType);
                s_Types[tDeclaration.Identifier] = tDeclaration;
            }
        }

        /// <summary>The declaration with this identifier, or null when none declares it.</summary>
        public static IConnectionTypeDeclaration GetTypeData(string aTypeID)
        {
            if (s_Types == null)
            {
                FetchConnectionTypes();
            }
            IConnectionTypeDeclaration tDeclaration;
            s_Types.TryGetValue(aTypeID ?? string.Empty, out tDeclaration);
            return tDeclaration;
        }
    }
}
