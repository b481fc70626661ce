// Stand-in for the online game-server SDK's session state (DowManager.Persistence): the signed-in
// player and the current game, both null while not connected.
using com.zenmerix;

public class DowPersistence
{
    public Player ConnectedPlayer;
    public IGameDetails CurrentGameDetails;
}
