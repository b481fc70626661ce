using allalor.screenmanager;

/// <summary>
/// A screen listing expansions as CreateGameExpansion rows; it keeps the expansion whose
/// information is shown.
/// </summary>
public class CreateGameScreen2 : BaseScreen
{
    public EGameVersion m_ExpansionSelected;

    public virtual void OnSelectExpansionInfo(EGameVersion aVersion)
    {
        m_ExpansionSelected = aVersion;
    }
}
