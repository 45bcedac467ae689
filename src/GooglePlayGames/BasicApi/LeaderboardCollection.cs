namespace GooglePlayGames.BasicApi {
    /// <summary>
    /// Leaderboard collection.
    /// </summary>
public enum LeaderboardCollection
{
        /// <summary>
        /// The public collection.
        /// </summary>
        Public = 1,
        /// <summary>
        /// The social collection.
        /// </summary>
        Social = 2}
// Public is 1 and Social 2, so the default value 0 names neither.
;
}
