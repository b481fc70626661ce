namespace com.zenmerix.common
{
    /// <summary>
    /// async/Message.cs imports this namespace but uses none of its types; this keeps it existing.
    /// </summary>
    internal static class CommonMarker
    {
    }
}
