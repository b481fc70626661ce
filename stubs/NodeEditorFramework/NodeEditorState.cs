// Replacement for the Node Editor Framework's NodeEditorState: how a canvas is shown (the area it
// is drawn in and the zoom).
using UnityEngine;

namespace NodeEditorFramework
{
    public class NodeEditorState
    {
        public NodeCanvas canvas;
        public Rect canvasRect;
        public float zoom = 1f;
    }
}
