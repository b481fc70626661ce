namespace RentaBex.WelviNor.Allalor.Domain.Tiles
{
    /// <summary>
    /// SoldeLix.cs imports this namespace but uses none of its types; this keeps it existing.
    /// </summary>
    internal static class TilesMarker
    {
    }
}
