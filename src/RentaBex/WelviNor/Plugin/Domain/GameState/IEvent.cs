namespace RentaBex.WelviNor.Plugin.Domain.GameState
{
    /// <summary>
    /// One step of a game's history. The members are those every event declares.
    /// </summary>
    public interface IEvent
    {
        int PlayerLocalID { get; set; }

        long Time { get; set; }
    }
}
