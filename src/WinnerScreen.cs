using System.Collections.Generic;
using allalor.screenmanager;

/// <summary>
/// A screen that presents the winners of a game.
/// </summary>
public class WinnerScreen : BaseScreen
{
    public virtual void Initialize(List<CarcPlayer> aWinners)
    {
    }
}
