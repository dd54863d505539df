namespace GooglePlayGames.BasicApi.SavedGame {
    /// <summary>
    /// The status of an async saved game client request.
    /// </summary>
    public enum SavedGameRequestStatus {
        /// <summary>
        /// The request completed successfully.
        /// </summary>
        Success = 1,

        /// <summary>
        /// The request timed out, or the callback was otherwise not completed.
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        /// An internal error occurred while trying to execute this request.
        /// </summary>
        InternalError = -2,

        /// <summary>
        /// The user or service couldn't be authenticated.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// One or more parameters given as input to the callback were invalid.
        /// </summary>
        BadInputError = -4,
    }
}
