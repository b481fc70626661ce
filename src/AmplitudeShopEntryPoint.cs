/// <summary>
/// Where the player entered the shop from, for analytics.
/// </summary>
public enum AmplitudeShopEntryPoint
{
    purchasable_item,
}
