// Replacement for the Node Editor Framework's NodeEditor: initialisation and drawing of a canvas.
// There is no renderer: drawing runs each node's GUI code and shows nothing. A context click on
// the canvas opens its menu: "Add <path>" for each node type offered on that canvas, adding a new
// node of that type where the click was.
using System;
using System.Reflection;
using NodeEditorFramework.Utilities;
using UnityEngine;

namespace NodeEditorFramework
{
    public static class NodeEditor
    {
        public static bool InitiationError;

        private static bool s_Initiated;
        private static bool s_InitiatedGUI;

        public static void checkInit(bool aGUIFunction)
        {
            if (!InitiationError && (!s_Initiated || (aGUIFunction && !s_InitiatedGUI)))
            {
                ReInit(aGUIFunction);
            }
        }

        /// <summary>Fetches the connection types; from GUI code, also sets up the node styles.</summary>
        public static void ReInit(bool aGUIFunction)
        {
            ConnectionTypes.FetchConnectionTypes();
            s_Initiated = true;
            if (aGUIFunction)
            {
                NodeEditorGUI.Init();
                s_InitiatedGUI = true;
            }
        }

        /// <summary>Called every frame; the editor asks for no repaints, so there is nothing to do.</summary>
        public static void Update()
        {
        }

        public static void DrawCanvas(NodeCanvas aCanvas, NodeEditorState aEditorState)
        {
            aEditorState.canvas = aCanvas;
            foreach (Node tNode in aCanvas.nodes)
            {
                tNode.NodeGUI();
            }
            if (Event.current.type == EventType.ContextClick)
            {
                Vector2 tPosition = Event.current.mousePosition;
                GenericMenu tMenu = new GenericMenu();
                foreach (Type tType in ReflectionUtility.GetConcreteTypes(typeof(Node)))
                {
                    NodeAttribute tNode = tType.GetCustomAttribute<NodeAttribute>();
                    if (tNode != null && !tNode.hide && (tNode.limitToCanvasTypes == null || Array.IndexOf(tNode.limitToCanvasTypes, aCanvas.GetType()) >= 0))
                    {
                        tMenu.AddItem(new GUIContent("Add " + tNode.contextText), false, aType => aCanvas.AddNode(((Node)ScriptableObject.CreateInstance((Type)aType)).Create(tPosition)), tType);
                    }
                }
                tMenu.Show(tPosition);
                Event.current.Use();
            }
        }

        /// <summary>
        /// The nodes here compute when the graph is walked (each asks for the next node), so no
        /// value is cached and there is nothing to recalculate.
        /// </summary>
        public static void RecalculateAll(NodeCanvas aCanvas)
        {
        }
    }
}
