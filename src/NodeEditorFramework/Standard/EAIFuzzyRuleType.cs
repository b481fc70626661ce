namespace NodeEditorFramework.Standard
{
    /// <summary>
    /// How desirable a fuzzy band of a measure makes an action; AIPossibleAction turns each into points.
    /// </summary>
    public enum EAIFuzzyRuleType
    {
        None,
        VeryUndesirable,
        Undesirable,
        Desirable,
        VeryDesirable
    }
}
