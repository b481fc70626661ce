// Replacement for the Node Editor Framework's NodeCanvasManager: offers every canvas type of the
// loaded assemblies in a menu.
using System;
using NodeEditorFramework.Utilities;
using UnityEngine;

namespace NodeEditorFramework
{
    public static class NodeCanvasManager
    {
        public static void FillCanvasTypeMenu(ref GenericMenu aMenu, Action<Type> aNewNodeCanvas, string aPath = "")
        {
            foreach (Type tType in ReflectionUtility.GetConcreteTypes(typeof(NodeCanvas)))
            {
                aMenu.AddItem(new GUIContent(aPath + tType.Name), false, aType => aNewNodeCanvas((Type)aType), tType);
            }
        }
    }
}
