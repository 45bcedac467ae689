namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Event visibility.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// The even is currently not visible.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// The event is currently visible.
        /// </summary>
        Revealed,
    }
}
