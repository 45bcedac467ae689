namespace GooglePlayGames.BasicApi
{
    public class CommonTypesUtil
    {
        /// <summary>
        /// Determines if a response status indicates success.
        /// </summary>
        /// <returns><c>true</c>, if status is success, <c>false</c> otherwise.</returns>
        /// <param name="status">Status.</param>
        public static bool StatusIsSuccess(ResponseStatus status)
        {
            // Only positive status values count as success; zero and negatives mean failure.
            return (int)status > 0;
        }
    }
}
