namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Quality level used in video capture: SD, HD, XHD or FullHD.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// Used to denote an unknown quality level.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// SD video quality.
        /// </summary>
        SD = 0,

        /// <summary>
        /// HD video quality.
        /// </summary>
        HD = 1,

        /// <summary>
        /// XD video quality.
        /// </summary>
        XHD = 2,

        /// <summary>
        /// FullHD video quality.
        /// </summary>
        FullHD = 3
    };
}
