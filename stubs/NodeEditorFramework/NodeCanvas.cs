// Replacement for the Node Editor Framework's NodeCanvas: a graph (a ScriptableObject) holding
// its nodes.
using System.Collections.Generic;
using UnityEngine;

namespace NodeEditorFramework
{
    public class NodeCanvas : ScriptableObject
    {
        public List<Node> nodes = new List<Node>();

        public void AddNode(Node aNode)
        {
            aNode.Canvas = this;
            nodes.Add(aNode);
        }
    }
}
