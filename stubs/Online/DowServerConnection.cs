// Stand-in for the online game-server SDK's connection (DowManager.ServerConnection). Not
// connected: requests go nowhere.
public class DowServerConnection
{
    public void SwitchedToGameRequest(long? aGameId)
    {
    }

    public void AcceptInvitation(long aGameId)
    {
    }

    public void WhatsNewPussycat(long aGameId)
    {
    }
}
