namespace GooglePlayGames.BasicApi.Quests {
    /// <summary>
    /// An enumeration of all possible outcomes of claiming a milestone on the server’s side.
    /// </summary>
    public enum QuestClaimMilestoneStatus {
        /// <summary>
        /// The server successfully recorded the claim; local rewards will be granted. The
        /// quest attempt now transitions to the next attempt (according to the quest schedule),
        /// and there is no longer an active attempt for the quest.
        /// </summary>
        Success = 0,

        /// <summary>
        /// One of the parameters is invalid. For example, the milestone ID is unrecognized.
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// A service error occurred while connecting to the drive service.
        /// </summary>
        InternalError = 2,

        /// <summary>
        ///  The current user’s authentication credentials are not valid.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// The request timed out.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// The milestone has already been claimed by this player.
        /// </summary>
        MilestoneAlreadyClaimed = 5,

        /// <summary>
        /// Meant for internal use only. The server encountered an error trying to transition to
        /// the next attempt, or the quest does not have an upcoming attempt. You should never see this error.
        /// </summary>
        MilestoneClaimFailed = 6,
    }
}
