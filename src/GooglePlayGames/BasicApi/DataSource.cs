namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Source from which to load the data (e.g., cache or network), used when
    /// fetching particular data, as achievments, events or leaderboards.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read from local cache or network when a cache is not available.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Read from network, ignore cache.
        /// </summary>
        ReadNetworkOnly
    }
}
