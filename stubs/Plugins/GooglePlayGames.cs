// Stand-in for Google Play Games, the sign-in service: the types that the vendored files in
// src/GooglePlayGames and src/Com name but don't hold, and the platform's activation that
// showAdInterstitial calls. Nothing here signs in or fetches anything.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }
        public static bool DebugLogEnabled { get; set; }

        /// <summary>Makes this platform the active one.</summary>
        public static PlayGamesPlatform Activate() => Instance = Instance ?? new PlayGamesPlatform();
    }

    public class PlayGamesUserProfile
    {
        public string displayName, playerId, avatarUrl;

        public PlayGamesUserProfile(string displayName, string playerId, string avatarUrl)
        {
            this.displayName = displayName;
            this.playerId = playerId;
            this.avatarUrl = avatarUrl;
        }
    }

    public interface TokenClient { }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>Success values are positive; failures zero or below.</summary>
    public enum ResponseStatus
    {
        Success = 1,
        Failure = -1,
    }

    public enum CommonStatusCodes { }

    public class PlayGamesClientConfiguration { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlayerStats { }

    public class PlatformConfiguration { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
