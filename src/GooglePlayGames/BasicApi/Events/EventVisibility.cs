namespace GooglePlayGames.BasicApi.Events {
    /// <summary>
    /// The visibility of an event.
    /// This is used only for UI display, the event will update even if it's hidden.
    /// </summary>
    public enum EventVisibility {
        /// <summary>
        /// Do not show the event in default and recently updated views.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// Reveal this event in platform UIs.
        /// </summary>
        Revealed = 2,
    }
}
