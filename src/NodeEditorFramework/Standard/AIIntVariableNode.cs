namespace NodeEditorFramework.Standard
{
    /// <summary>
    /// A node that gives an int to the condition nodes connected to it.
    /// </summary>
    public abstract class AIIntVariableNode : Node
    {
        public override string GetID
        {
            get { return GetType().Name; }
        }

        public abstract int GetIntValue();
    }
}
