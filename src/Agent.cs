/// <summary>
/// Whoever plays a seat: a human at this device, an AI or a tutorial script.
/// </summary>
public class Agent
{
    public EPlayerType PlayerType
    {
        get;
        private set;
    }

    public Agent(EPlayerType aPlayerType)
    {
        PlayerType = aPlayerType;
    }
}
