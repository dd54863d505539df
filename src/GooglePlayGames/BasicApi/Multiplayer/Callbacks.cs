namespace GooglePlayGames.BasicApi.Multiplayer {

    /// <summary>
    /// A delegate type for receiving callbacks about turn-based matches going 
    /// through server events.  If the second parameter is true, indicating that
    /// the match should be automatically launched, the match will be the
    /// current match.  If the second parameter is false, the first parameter
    /// will be null.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match,
        bool shouldAutoLaunch);
}
