namespace NodeEditorFramework.Standard
{
    /// <summary>
    /// A node that chooses the next node by a condition; an agent below the node's level takes the
    /// "Level Too Low" output instead.
    /// </summary>
    public abstract class AIConditionNode : AIGraphNode
    {
        public abstract AIGraphNode EvaluateForNextNode();

        public virtual NodeOutput NotMeetRequiredLevelOutput()
        {
            return null;
        }

        public override AIGraphNode GetNextNode()
        {
            throw new System.NotImplementedException();
        }
    }
}
