using System;

public static class EnumExtensions
{
    /// <summary>
    /// The next value of the enum in declaration order, the first one after the last.
    /// </summary>
    public static T Next<T>(this T aValue) where T : struct, Enum
    {
        T[] tValues = (T[])Enum.GetValues(typeof(T));
        int tIndex = Array.IndexOf(tValues, aValue) + 1;
        return tValues[tIndex % tValues.Length];
    }
}
