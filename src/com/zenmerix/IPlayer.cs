namespace com.zenmerix
{
    /// <summary>
    /// Implemented by Player and SmallPlayer. No caller reads a player through it.
    /// </summary>
    public interface IPlayer
    {
    }
}
