/// <summary>
/// Sets the filter of the online game list: a row's toggle adds or removes its expansion.
/// </summary>
public class GameFilterScreen : CreateGameScreen2
{
    public GameFilter m_GameFilter = new GameFilter();

    public void OnSelectExpansion(EGameVersion aVersion, bool aSelected)
    {
        if (aSelected)
        {
            m_GameFilter.m_GameExpansion.AddFlag((int)aVersion);
        }
        else
        {
            m_GameFilter.m_GameExpansion.RemoveFlag((int)aVersion);
        }
    }
}
