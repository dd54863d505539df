namespace GooglePlayGames.BasicApi.Quests {
    /// <summary>
    /// An enumeration of the possible states a quest can be in.
    /// </summary>
    public enum QuestState {
        /// <summary>
        /// The quest has not yet started, but it will start at some point in the future.
        /// </summary>
        Upcoming = 1,

        /// <summary>
        /// The quest is currently running, but the player has not yet accepted. People can only
        /// accept an open quest if the milestones are still achievable.
        /// </summary>
        Open = 2,

        /// <summary>
        /// The current attempt has been accepted by the player. They are currently on the quest.
        /// </summary>
        Accepted = 3,

        /// <summary>
        /// The most recent player attempt has been completed.
        /// </summary>
        Completed = 4,

        /// <summary>
        /// The player’s most recent attempt was not completed before the deadline.
        /// </summary>
        Expired = 5,

        /// <summary>
        /// The player was on the most recent attempt, but it failed to meet the criteria.
        /// </summary>
        Failed = 6,
    }
}
