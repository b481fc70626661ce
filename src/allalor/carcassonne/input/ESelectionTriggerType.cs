namespace allalor.carcassonne.input
{
    /// <summary>
    /// Moment of a touch that triggers a selection.
    /// </summary>
    public enum ESelectionTriggerType
    {
        OnUp
    }
}
