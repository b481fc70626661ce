using System.Collections.Generic;

/// <summary>
/// Holds fuzzy variables keyed by name.
/// </summary>
public class FuzzyModule
{
	/// a module may contain multiple fuzzy variables
    private Dictionary<string, FuzzyVariable> FuzzyVarables = new Dictionary<string, FuzzyVariable>();
}
