namespace GooglePlayGames.BasicApi {
    /// <summary>
    /// Options for Fetch and Read type operations, specifying where to look for
    /// the data.
    /// </summary>
    public enum DataSource {
        /// <summary>
        /// Data is fetched from cache or the server if the cache is
        /// "stale”.  Staleness is specific to the data being accessed
        /// but is set to about 5 minutes for most data.  In the case
        /// of a Read where no data is found in the local cache the server
        /// will be contacted for the data.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Data is only fetched from the server.
        /// </summary>
        ReadNetworkOnly
    }
}
