namespace GooglePlayGames.BasicApi.Quests {
    /// <summary>
    /// The states in which a quest milestone can be in.
    /// </summary>
    public enum MilestoneState {
        /// <summary>
        /// The quest’s current progress value is below the count specified for this milestone.
        /// </summary>
        NotStarted = 1,

        /// <summary>
        /// The quest’s current progress value is at least the count specified for this milestone.
        /// </summary>
        NotCompleted = 2,

        /// <summary>
        /// The player has completed the milestone, but has not yet claimed the reward.
        /// </summary>
        CompletedNotClaimed = 3,

        /// <summary>
        /// The milestone is completed, and the reward has been claimed for this milestone.
        /// </summary>
        Claimed = 4,
    }
}
