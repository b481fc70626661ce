/*
 * Rounding and text formatting helpers for TimeSpan values. Rounding works on the largest non-zero
 * unit among days and hours, otherwise minutes. RoundTimeSpan tests the midpoint of the next
 * smaller unit and delegates to FloorTimeSpan or CeilTimeSpan, which strip or complete the smaller
 * components. GetTimeText turns a span into a short string such as "1w2d" or "3h", according to
 * the chosen format.
 */
using System;
public static class TimeSpanUtil
{
    public static TimeSpan RoundTimeSpan(TimeSpan aTimeSpan)
    {
        // Example: 2d14h rounds up to 3d because 14 >= 12, while 1h29m59s rounds down to 1h. The
        // checks require Days or Hours to be > 0, so negative spans fall through to the minute
        // branch.
        if (aTimeSpan.Days > 0)
        {
            if (aTimeSpan.Hours >= 12)
            {
                return CeilTimeSpan(aTimeSpan);
            }
            return FloorTimeSpan(aTimeSpan);
        }
        if (aTimeSpan.Hours > 0)
        {
            if (aTimeSpan.Minutes >= 30)
            {
                return CeilTimeSpan(aTimeSpan);
            }
            return FloorTimeSpan(aTimeSpan);
        }
        if (aTimeSpan.Seconds >= 30)
        {
            return CeilTimeSpan(aTimeSpan);
        }
        return FloorTimeSpan(aTimeSpan);
    }

    public static TimeSpan FloorTimeSpan(TimeSpan aTimeSpan)
    {
        if (aTimeSpan.Days > 0)
        {
            // Removes hours and every smaller component, keeping whole days. Ticks below one
            // millisecond are not removed.
            return aTimeSpan.Subtract(new TimeSpan(0, aTimeSpan.Hours, aTimeSpan.Minutes, aTimeSpan.Seconds, aTimeSpan.Milliseconds));
        }
        if (aTimeSpan.Hours > 0)
        {
            return aTimeSpan.Subtract(new TimeSpan(0, 0, aTimeSpan.Minutes, aTimeSpan.Seconds, aTimeSpan.Milliseconds));
        }
        return aTimeSpan.Subtract(new TimeSpan(0, 0, 0, aTimeSpan.Seconds, aTimeSpan.Milliseconds));
    }

    public static TimeSpan CeilTimeSpan(TimeSpan aTimeSpan)
    {
        // Adds the complement up to the next whole unit, so 1h20m15.5s plus 39m44.5s gives 2h. A
        // span already on a whole unit still gains a full unit, so 1h becomes 2h; RoundTimeSpan
        // calls this only when the smaller part is at least half a unit.
        if (aTimeSpan.Days > 0)
        {
            return aTimeSpan.Add(new TimeSpan(0, 23 - aTimeSpan.Hours, 59 - aTimeSpan.Minutes, 59 - aTimeSpan.Seconds, 1000 - aTimeSpan.Milliseconds));
        }
        if (aTimeSpan.Hours > 0)
        {
            return aTimeSpan.Add(new TimeSpan(0, 0, 59 - aTimeSpan.Minutes, 59 - aTimeSpan.Seconds, 1000 - aTimeSpan.Milliseconds));
        }
        return aTimeSpan.Add(new TimeSpan(0, 0, 0, 59 - aTimeSpan.Seconds, 1000 - aTimeSpan.Milliseconds));
    }

    /// <summary>
    /// Converti un TimeSpan en texte
    /// </summary>
    public static string GetTimeText(TimeSpan aTimeSpan, EPlayerClockTimeFormat aFormat)
    {
        string result = string.Empty;
        switch (aFormat)
        {
            case EPlayerClockTimeFormat.TwoHighestDivisible:
                {
                    // Days are split into whole weeks and leftover days; integer division already
                    // floors Days / 7.
                    int[] timers = new int[] 
                    {
                        UnityEngine.Mathf.FloorToInt(aTimeSpan.Days / 7),
                        aTimeSpan.Days % 7,
                        aTimeSpan.Hours,
                        aTimeSpan.Minutes,
                        aTimeSpan.Seconds
                    };
                    string[] timerSymbol = new string[]
                    {
                        "w",
                        "d",
                        "h",
                        "m",
                        "s"
                    };
                    // Emits at most two units and skips zero or negative ones, so the two need not
                    // be adjacent. For example, 9 days 5 minutes gives "1w2d", and 1 day 0 hours 5
                    // minutes gives "1d5m".
                    for (int i = 0, j = 0; j < timers.Length && i < 2; j++)
                    {
                        if (timers[j] <= 0)
                        {
                            continue;
                        }
                        i++;
                        result += timers[j] + timerSymbol[j];
                    }
                    break;
                }
            case EPlayerClockTimeFormat.HighestDivisibleMaxIsDays:
                {
                    int[] timers = new int[]
                    {
                        aTimeSpan.Days,
                        aTimeSpan.Hours,
                        aTimeSpan.Minutes
                    };
                    string[] timerSymbol = new string[]
                    {
                        "d",
                        "h",
                        "m"
                    };
                    // Only the first non-zero unit is written, so 2h45m gives "2h", and a span
                    // under one minute gives an empty string.
                    for (int i = 0; i < timers.Length; i++)
                    {
                        if (timers[i] > 0)
                        {
                            result += timers[i] + timerSymbol[i];
                            break;
                        }
                    }
                    break;
                }
        }
        // Any other format value returns the empty string.
        return result;
    }
}
