namespace GooglePlayGames.BasicApi 
{
    /// <summary>
    /// Leaderboard start which indicates what portion of scores is to show.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Show the scores starting from the top of the leaderboard.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Show the scores starting from the player's score (centered).
        /// </summary>
        PlayerCentered = 2
    };
}
