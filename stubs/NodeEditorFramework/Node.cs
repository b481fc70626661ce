// Replacement for the Node Editor Framework's Node: a graph node (a ScriptableObject) with its
// rectangle, its input and output ports and the canvas that holds it.
using System.Collections.Generic;
using UnityEngine;

namespace NodeEditorFramework
{
    public abstract class Node : ScriptableObject
    {
        public Rect rect = new Rect();
        public List<NodeInput> Inputs = new List<NodeInput>();
        public List<NodeOutput> Outputs = new List<NodeOutput>();
        public NodeCanvas Canvas;

        /// <summary>The node type's identifier: its class name unless a node type says otherwise.</summary>
        public virtual string GetID
        {
            get { return GetType().Name; }
        }

        /// <summary>Makes a new node of this type at aPos; node types override it to add their ports.</summary>
        public virtual Node Create(Vector2 aPos)
        {
            Node tNode = (Node)CreateInstance(GetType());
            tNode.rect = new Rect(aPos.x, aPos.y, 200, 100);
            return tNode;
        }

        /// <summary>Draws the node's controls; called by NodeEditor.DrawCanvas.</summary>
        protected internal virtual void NodeGUI()
        {
        }

        public NodeInput CreateInput(string aInputName, string aInputType, NodeSide aSide = NodeSide.Left)
        {
            NodeInput tInput = new NodeInput();
            tInput.Init(this, aInputName, aInputType, aSide);
            Inputs.Add(tInput);
            return tInput;
        }

        public NodeOutput CreateOutput(string aOutputName, string aOutputType, NodeSide aSide = NodeSide.Right)
        {
            NodeOutput tOutput = new NodeOutput();
            tOutput.Init(this, aOutputName, aOutputType, aSide);
            Outputs.Add(tOutput);
            return tOutput;
        }

        /// <summary>Disconnects aOutput from every input and removes it from this node.</summary>
        public void DeleteNodeOutput(NodeOutput aOutput)
        {
            foreach (NodeInput tInput in aOutput.connections.ToArray())
            {
                aOutput.RemoveConnection(tInput);
            }
            Outputs.Remove(aOutput);
        }
    }
}
