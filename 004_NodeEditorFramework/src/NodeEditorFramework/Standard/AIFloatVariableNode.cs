namespace NodeEditorFramework.Standard
{
    /// <summary>
    /// A node that gives a float to the condition nodes connected to it.
    /// </summary>
    public abstract class AIFloatVariableNode : Node
    {
        public override string GetID
        {
            get { return GetType().Name; }
        }

        public virtual float GetFloatValue()
        {
            throw new System.NotImplementedException();
        }
    }
}
