namespace com.zenmerix
{
    /// <summary>
    /// What the game reads of an invitation's game: its id, its players and its configuration.
    /// </summary>
    public interface IGameDetails
    {
        long game_id { get; }

        global::System.Collections.Generic.List<Player> players { get; }

        global::com.zenmerix.async.GameConfiguration configuration { get; }
    }
}
