/// <summary>
/// Hands out ids unique within the running program (regions, meeple slots).
/// </summary>
public static class IntGuid
{
    private static int m_LastGuid;

    public static int GetNew()
    {
        return ++m_LastGuid;
    }
}
