/// <summary>
/// Declares an empty type with no fields, properties or methods.
/// </summary>
public class FuzzyVariable
{
}
