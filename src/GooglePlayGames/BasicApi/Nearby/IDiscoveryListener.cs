namespace GooglePlayGames.BasicApi.Nearby {
    /// <summary>
    /// Listener interface for discovery events.
    /// </summary>
    public interface IDiscoveryListener {
        /// <summary>
        /// Called when a new endpoint has become visible to the API.
        /// </summary>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when a known endpoint has become lost to the API.
        /// </summary>
        /// <param name="lostEndpointId">Lost endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
