namespace GooglePlayGames.BasicApi.SavedGame {
    /// <summary>
    /// Status for the select UI (for getting a snapshot from the user on an
    /// Android device), in addition to error codes from SavedGameRequestStatus.
    /// </summary>
    public enum SelectUIStatus {
        /// <summary>
        /// A saved game has been chosen from the UI.
        /// </summary>
        SavedGameSelected = 1,

        /// <summary>
        /// The player closed the UI without selecting a game.
        /// </summary>
        UserClosedUI = 2,

        /// <summary>
        /// Something went wrong while trying to get the saved game.
        /// </summary>
        InternalError = -1,

        /// <summary>
        /// The request timed out, or the callback was otherwise not completed.
        /// </summary>
        TimeoutError = -2,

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
