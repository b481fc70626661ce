/// <summary>
/// Base for fuzzy sets; the base membership calculation always returns 0, so subclasses must
/// override it.
/// </summary>
public class FuzzySet
{
    /// this records the degree of membership of the currently stored value 
    protected float m_DegreeOfMembership;

    /// this is the maximum of the set's membership function. For instance, if the 
    /// set is triangular then this will be the peak point of the triangular. If the 
    /// set has a plateau (as with a trapezoidal shaped set) then this will be the 
    /// midpoint of the plateau. (used when calculating fuzzy weights).
    protected float m_PeakValue;

    public FuzzySet(float peakValue)
    {
        // A new set starts with no membership until a value is evaluated.
        m_DegreeOfMembership = 0;
        m_PeakValue = peakValue;
    }
    
    // calculate the degree of membership
    protected virtual float CalculateDegreeOfMembership() {
        return 0;
    }


}
