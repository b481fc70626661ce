// Replacement for the Node Editor Framework's NodeEditorUserCache: the canvas an editor works on,
// with its editor state, and the scene saves it makes and loads.
using System;
using UnityEngine;

namespace NodeEditorFramework
{
    public class NodeEditorUserCache
    {
        public NodeCanvas nodeCanvas;
        public NodeEditorState editorState;

        public void SetCanvas(NodeCanvas aCanvas)
        {
            nodeCanvas = aCanvas;
            editorState = new NodeEditorState();
            editorState.canvas = aCanvas;
        }

        public void AssureCanvas()
        {
            if (nodeCanvas == null)
            {
                NewNodeCanvas();
            }
        }

        /// <summary>Starts an empty canvas of aCanvasType (a plain NodeCanvas by default).</summary>
        public void NewNodeCanvas(Type aCanvasType = null)
        {
            NodeCanvas tCanvas = (NodeCanvas)ScriptableObject.CreateInstance(aCanvasType ?? typeof(NodeCanvas));
            tCanvas.name = "New Canvas";
            SetCanvas(tCanvas);
        }

        public void SaveSceneNodeCanvas(string aSaveName)
        {
            NodeEditorSaveManager.SaveSceneNodeCanvas(aSaveName, nodeCanvas);
        }

        public void LoadSceneNodeCanvas(string aSaveName)
        {
            NodeCanvas tCanvas = NodeEditorSaveManager.LoadSceneNodeCanvas(aSaveName);
            if (tCanvas != null)
            {
                SetCanvas(tCanvas);
            }
        }
    }
}
