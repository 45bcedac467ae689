using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    /// <summary>
    /// Internal, so only this assembly can implement or call these platform hooks.
    /// </summary>
    internal interface IClientImpl
    {
        /// <summary>
        /// Stats arrive through the callback together with a status code, not as a return value.
        /// apiClientPtr is a native pointer.
        /// </summary>
        void GetPlayerStats(IntPtr apiClientPtr,
            Action<CommonStatusCodes, PlayerStats> callback);

        PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// Set the gravity for external popups given by Google Play Games library (for example for the Achievement banners).
        /// </summary>
        /// <param name="apiClient">API client.</param>
        /// <param name="gravity">Gravity.</param>
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
