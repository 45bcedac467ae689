using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate used to receive notifications about new invitations.
    /// </summary>
    public delegate void InvitationReceivedDelegate(Invitation invitation,
            bool shouldAutoAccept);
}
