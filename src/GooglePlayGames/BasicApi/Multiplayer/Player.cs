namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A simple data structure containing information about a single player.
    /// </summary>
    public class Player : PlayGamesUserProfile
    {
        /// <summary>
        /// Internal, so only code in this assembly can create a Player.
        /// </summary>
        internal Player(string displayName, string playerId, string avatarUrl)
            : base(displayName, playerId, avatarUrl)
        {
        }
    }
}
