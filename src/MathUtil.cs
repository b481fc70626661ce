/// <summary>
/// Small maths helpers for the AI.
/// </summary>
public static class MathUtil
{
    /// <summary>
    /// Number of ways to choose aK items among aN, e.g. Combinaison(5, 2) = 10; 0 when aK is out of range.
    /// </summary>
    public static ulong Combinaison(int aN, int aK)
    {
        if (aK < 0 || aK > aN)
        {
            return 0;
        }
        ulong tResult = 1;
        for (int i = 1; i <= aK; i++)
        {
            tResult = tResult * (ulong)(aN - aK + i) / (ulong)i;
        }
        return tResult;
    }
}
