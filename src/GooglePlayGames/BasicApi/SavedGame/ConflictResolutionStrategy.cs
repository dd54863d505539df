namespace GooglePlayGames.BasicApi.SavedGame {
    /// <summary>
    /// The set of supported conflict resolution strategies.  These are used
    /// to instantiate a default conflict handler in the event that no user-created
    /// handlers are defined.
    /// </summary>
    public enum ConflictResolutionStrategy {
        /// <summary>
        /// Corresponds to taking the save game for which the "play" operation
        /// was the most successful (as measured by any metric, but typically
        /// the amount of time played).  This is the default policy.
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// Corresponds to taking the save game with the most recent local version
        /// </summary>
        UseOriginal,

        /// <summary>
        /// Corresponds to taking the save game with the most recent remote version
        /// </summary>
        UseUnmerged,
    }
}
