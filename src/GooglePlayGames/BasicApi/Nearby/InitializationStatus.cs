namespace GooglePlayGames.BasicApi.Nearby {
    /// <summary>
    /// Initialization status of the NearbyConnectionsClient.
    /// </summary>
    public enum InitializationStatus {
        /// <summary>
        /// The instances has been succesfully initialized and is ready
        /// for further use.
        /// </summary>
        Success,

        /// <summary>
        /// The client could not be initialized because the installed version
        /// of Google Play Services is outdated.
        /// New version of google play services must be installed for the
        /// client to work. 'VersionUpdateRequired' should not happen on
        /// Android versions prior to 4.4, where the update is performed
        /// automatically.
        /// </summary>
        VersionUpdateRequired,

        /// <summary>
        /// The client could not be initialized due to internal error.
        /// </summary>
        InternalError
    }
}
