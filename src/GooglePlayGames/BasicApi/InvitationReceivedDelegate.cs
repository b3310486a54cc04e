/*
 * Handler for a received invitation, with a flag for whether it should auto-accept.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
                                                    bool shouldAutoAccept);
}
