using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain settings holder for whether the new game is online and private.
/// </summary>
public class GameCreationInfo
{
    public bool IsOnlineGame;
    public bool IsPrivateGame;
}
