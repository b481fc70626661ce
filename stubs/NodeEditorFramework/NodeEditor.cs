// Replacement for the Node Editor Framework's NodeEditor: initialisation and drawing of a canvas.
// There is no renderer: drawing runs each node's GUI code and shows nothing.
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
