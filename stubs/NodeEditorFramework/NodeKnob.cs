// Replacement for the Node Editor Framework's NodeKnob: what the input and output ports of a
// node share (owner node, name, connection type, side).
namespace NodeEditorFramework
{
    public abstract class NodeKnob
    {
        public Node body;
        public string name;
        public string typeID;
        public NodeSide side;

        /// <summary>The declaration of this port's connection type, looked up by its identifier.</summary>
        public IConnectionTypeDeclaration typeData
        {
            get { return ConnectionTypes.GetTypeData(typeID); }
        }

        internal void Init(Node aBody, string aName, string aTypeID, NodeSide aSide)
        {
            body = aBody;
            name = aName;
            typeID = aTypeID;
            side = aSide;
        }

        /// <summary>Lays out the port's knob in the node's GUI; without a renderer nothing is drawn.</summary>
        public void DisplayLayout()
        {
        }
    }
}
