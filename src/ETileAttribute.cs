/// <summary>
/// Attributes a tile gives the regions it joins; the value is the bit index in Region.RegionAttributes.
/// </summary>
public enum ETileAttribute
{
}
