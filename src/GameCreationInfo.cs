using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain settings holder for whether the new game is online and private, and the online game's
/// configuration the online options set.
/// </summary>
public class GameCreationInfo
{
    public bool IsOnlineGame;
    public bool IsPrivateGame;
    public com.zenmerix.async.GameConfiguration Configuration;
}
