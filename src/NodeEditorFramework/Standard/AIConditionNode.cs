using UnityEngine;

namespace NodeEditorFramework.Standard
{
    /// <summary>
    /// A node that chooses the next node by a condition; an agent below the node's level takes the
    /// "Level Too Low" output instead.
    /// </summary>
    public abstract class AIConditionNode : AIGraphNode
    {
        public EAILevel RequiredLevel = EAILevel.Easy;

        public abstract AIGraphNode EvaluateForNextNode();

        /// <summary>
        /// The output at the node's bottom.
        /// </summary>
        public virtual NodeOutput NotMeetRequiredLevelOutput()
        {
            return Outputs.Find(o => o.side == NodeSide.Bottom);
        }

        public override AIGraphNode GetNextNode()
        {
            NodeOutput tLevelTooLow = NotMeetRequiredLevelOutput();
            if (tLevelTooLow != null && AICanvasProxy.AIAgent.AILevel < RequiredLevel)
            {
                return tLevelTooLow.GetNodeAcrossConnection() as AIGraphNode;
            }
            return EvaluateForNextNode();
        }

        protected internal override void NodeGUI()
        {
            GUILayout.Label("Required level: " + RequiredLevel);
        }
    }
}
