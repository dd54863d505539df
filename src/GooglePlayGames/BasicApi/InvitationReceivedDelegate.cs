namespace GooglePlayGames.BasicApi {
    /// <summary>
    /// A delegate type for receiving notification of incoming invitations.
    /// </summary>
    public delegate void InvitationReceivedDelegate(
        GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}
