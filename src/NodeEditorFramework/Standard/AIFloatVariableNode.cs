namespace NodeEditorFramework.Standard
{
    /// <summary>
    /// A node that gives a float to the condition nodes connected to it: an agent variable of the
    /// action being rated.
    /// </summary>
    public abstract class AIFloatVariableNode : Node
    {
        public override string GetID
        {
            get { return GetType().Name; }
        }

        public virtual float GetFloatValue()
        {
            AICanvas tCanvas = Canvas as AICanvas;
            AIAgentFloatVariableNode tAgentVariable = this as AIAgentFloatVariableNode;
            return tCanvas != null && tCanvas.CurrentAction != null && tAgentVariable != null ? tCanvas.GetAgentVariable(tAgentVariable.VariableType) : 0f;
        }
    }
}
