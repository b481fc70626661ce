namespace RentaBex.WelviNor.Plugin.Domain.Players
{
    /// <summary>
    /// A seat at the game, held by a distant, local or robot player.
    /// </summary>
    public interface IPlayerSeat
    {
    }
}
