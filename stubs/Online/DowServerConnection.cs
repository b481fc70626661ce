// Stand-in for the online game-server SDK's connection (DowManager.ServerConnection): the requests
// the game sends by name, as protocol requests to the server stand-in.
using com.zenmerix.async;

public class DowServerConnection
{
    readonly DowManager m_Session;

    public DowServerConnection(DowManager aSession)
    {
        m_Session = aSession;
    }

    /// <summary>The game this client now shows; the server learns of it with the join that follows.</summary>
    public void SwitchedToGameRequest(long? aGameId)
    {
    }

    public void AcceptInvitation(long aGameId)
    {
        m_Session.Send(new Message { invitation_accepted_request = new InvitationAcceptedRequest { table_id = (int)aGameId } });
    }

    /// <summary>Asks for the user's games; the answer comes as OnReceiveUserGameList.</summary>
    public void WhatsNewPussycat(long aGameId)
    {
        m_Session.GetUpdatedGameData(aGameId);
    }
}
