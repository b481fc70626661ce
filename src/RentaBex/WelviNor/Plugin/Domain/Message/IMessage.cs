namespace RentaBex.WelviNor.Plugin.Domain.Message
{
    /// <summary>
    /// A message sent between the players of a game.
    /// </summary>
    public interface IMessage
    {
    }
}
