// Replacement for the Node Editor Framework's NodeInput: a node's input port, connected to at
// most one output.
using System.Collections.Generic;

namespace NodeEditorFramework
{
    public class NodeInput : NodeKnob
    {
        public List<NodeOutput> connections = new List<NodeOutput>();

        public NodeOutput connection
        {
            get { return connections.Count > 0 ? connections[0] : null; }
        }

        /// <summary>The node on the other end of the connection, or null when unconnected.</summary>
        public Node GetNodeAcrossConnection()
        {
            return connection != null ? connection.body : null;
        }
    }
}
