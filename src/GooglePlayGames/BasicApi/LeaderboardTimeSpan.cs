namespace GooglePlayGames.BasicApi 
{
    /// <summary>
    /// Leaderboard time span indicates which scores (i.e., over which time period) are to be shown.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Values start at 1, so default(LeaderboardTimeSpan), which is 0, matches no member.
        /// </summary>
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    };
}
