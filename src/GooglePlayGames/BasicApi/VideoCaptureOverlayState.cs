namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Video capture overlay state denotes the current state of video capture: Shown, Started, Stopped or Dismissed..
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// Used to denote an unknown state.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Overlay shown.
        /// </summary>
        Shown = 1,

        /// <summary>
        /// Overlay started.
        /// </summary>
        Started,

        /// <summary>
        /// Overlay stopped.
        /// </summary>
        Stopped,

        /// <summary>
        /// Overlay dismissed.
        /// </summary>
        Dismissed,
    };
}
