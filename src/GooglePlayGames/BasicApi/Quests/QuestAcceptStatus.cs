namespace GooglePlayGames.BasicApi.Quests {
    /// <summary>
    /// The outcome of an accept quest request.
    /// </summary>
    public enum QuestAcceptStatus {
        /// <summary>
        /// The server successfully accepted the quest for the next attempt.
        /// </summary>
        Success = 0,

        /// <summary>
        /// One of the parameters is invalid. For example, the quest ID is unrecognized,
        /// the player already has another active attempt for this quest, or the quest
        /// has not yet started or has already ended.
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// A service error occurred while connecting to the drive service.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// The current user’s authentication credentials are not valid.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// The request timed out.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// The quest not found to be accepted.
        /// </summary>
        QuestNoLongerAvailable = 5,

        /// <summary>
        /// The quest has not yet started.
        /// </summary>
        QuestNotStarted = 6,
    }
}
