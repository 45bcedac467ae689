namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Modes available for video capture: file and stream.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Used to denote an unknown state.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Capture the video to a file.
        /// </summary>
        File = 0,

        /// <summary>
        /// Stream the captured video.
        /// </summary>
        Stream = 1
    };
}
