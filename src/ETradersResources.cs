/// <summary>
/// Trade goods; the value indexes RegionReward._ResourcesGathered.
/// </summary>
public enum ETradersResources
{
    None = 0,
    Wine = 1,
    Grain = 2,
    Cloth = 3
}
