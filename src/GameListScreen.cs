using System.Collections.Generic;
using allalor.screenmanager;
using com.zenmerix.async;

/// <summary>
/// The list of the player's online games, which the resume list reads.
/// </summary>
public class GameListScreen : BaseScreen
{
    public List<StatusReport> m_GameList = new List<StatusReport>();
}
