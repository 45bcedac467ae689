namespace GooglePlayGames.BasicApi 
{
    /// <summary>
    /// Gravity enum that is used when setting the gravity for the pop ups.
    /// </summary>
public enum Gravity
{
        /// <summary>
        /// Top position.
        /// </summary>
        TOP = 0x30,          // android.view.Gravity.TOP
        /// <summary>
        /// Bottom position.
        /// </summary>
        BOTTOM = 0x50,       // android.view.Gravity.BOTTOM
        /// <summary>
        /// Position left.
        /// </summary>
        LEFT = 0x03,         // android.view.Gravity.LEFT
        /// <summary>
        /// Position right.
        /// </summary>
        RIGHT = 0x05,        // android.view.Gravity.RIGHT
        /// <summary>
        /// Center position.
        /// </summary>
        CENTER_HORIZONTAL = 0x01}
// Values match Android gravity constants, which are bit masks. The enum has no Flags attribute, so
// only the listed single values are named members.
;  // android.view.Gravity.CENTER_HORIZONTAL
}
