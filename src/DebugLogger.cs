/// <summary>
/// An empty class with only a parameterless constructor and no state or behaviour.
/// </summary>
public class DebugLogger
{
    public DebugLogger()
    {
    }
}
