using System.Collections.Generic;

/// <summary>
/// List and collection helpers the game calls as extension methods.
/// </summary>
public static class CollectionExtensions
{
    /// <summary>
    /// Adds the item unless the list already holds it.
    /// </summary>
    public static void AddUnique<T>(this List<T> aList, T aItem)
    {
        if (!aList.Contains(aItem))
        {
            aList.Add(aItem);
        }
    }

    /// <summary>
    /// A random item of the list.
    /// </summary>
    public static T Random<T>(this List<T> aList)
    {
        return aList[UnityEngine.Random.Range(0, aList.Count)];
    }

    /// <summary>
    /// Removes every item of aItems from the list.
    /// </summary>
    public static void RemoveRange<T>(this List<T> aList, IEnumerable<T> aItems)
    {
        foreach (T tItem in aItems)
        {
            aList.Remove(tItem);
        }
    }

    /// <summary>
    /// Shuffles the list in place; a negative seed takes a new random seed.
    /// </summary>
    public static void ShuffleWithSeed<T>(this List<T> aList, int aSeed)
    {
        System.Random tRandom = aSeed < 0 ? new System.Random() : new System.Random(aSeed);
        for (int i = aList.Count - 1; i > 0; i--)
        {
            int j = tRandom.Next(i + 1);
            T tItem = aList[i];
            aList[i] = aList[j];
            aList[j] = tItem;
        }
    }
}
