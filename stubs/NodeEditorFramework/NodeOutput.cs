// Replacement for the Node Editor Framework's NodeOutput: a node's output port, connected to any
// number of inputs of the same connection type.
using System.Collections.Generic;

namespace NodeEditorFramework
{
    public class NodeOutput : NodeKnob
    {
        public List<NodeInput> connections = new List<NodeInput>();

        /// <summary>The node of the first connected input, or null when unconnected.</summary>
        public Node GetNodeAcrossConnection()
        {
            return connections.Count > 0 ? connections[0].body : null;
        }

        /// <summary>
        /// Connects aInput to this output, replacing the input's former connection. Returns false,
        /// and connects nothing, when the two ports have different connection types.
        /// </summary>
        public bool ApplyConnection(NodeInput aInput)
        {
            if (aInput.typeID != typeID)
            {
                return false;
            }
            if (aInput.connection != null)
            {
                aInput.connection.RemoveConnection(aInput);
            }
            connections.Add(aInput);
            aInput.connections.Add(this);
            return true;
        }

        public void RemoveConnection(NodeInput aInput)
        {
            connections.Remove(aInput);
            aInput.connections.Remove(this);
        }
    }
}
