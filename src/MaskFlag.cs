using System;

/// <summary>
/// A set of flags kept as bits of one int, each flag given by its bit index (an enum value).
/// </summary>
[Serializable]
public class MaskFlag
{
    // Version bits that bring the extra meeples shown on the HUD.
    public const int CHATEAUX = (int)EGameVersion.Abbot;
    public const int CATHEDRAL = (int)EGameVersion.InnsAndCathedrals;
    public const int COMMERCE = (int)EGameVersion.TradersAndBuilders;
    public const int FAIRYDRAGON = (int)EGameVersion.PrincessAndDragon;

    public int FlagValue;

    public static bool HasFlag(int aMask, int aFlag)
    {
        return (aMask & (1 << aFlag)) != 0;
    }

    public static bool HasFlag(int aMask, ETileSectionType aFlag)
    {
        return HasFlag(aMask, (int)aFlag);
    }

    public bool HasFlag(int aFlag)
    {
        return HasFlag(FlagValue, aFlag);
    }

    public bool HasFlag(EGameVersion aFlag)
    {
        return HasFlag(FlagValue, (int)aFlag);
    }

    public void AddFlag(int aFlag)
    {
        FlagValue |= 1 << aFlag;
    }

    public void RemoveFlag(int aFlag)
    {
        FlagValue &= ~(1 << aFlag);
    }

    public void ClearAllFlags()
    {
        FlagValue = 0;
    }
}
