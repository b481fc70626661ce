using System.Collections.Generic;
using RentaBex.WelviNor.Plugin.Domain.GameState;

/// <summary>
/// The game data an online game's configuration carries: version and option masks and the events so far.
/// </summary>
public class CarcGameConfigurationData
{
    public int GameVersions;
    public int GameOptions;
    public List<IEvent> Events = new List<IEvent>();
}
