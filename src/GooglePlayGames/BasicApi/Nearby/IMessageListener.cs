namespace GooglePlayGames.BasicApi.Nearby {
    /// <summary>
    /// Listener interface for messages delivered to the API.
    /// </summary>
    public interface IMessageListener {
        /// <summary>
        /// Called when a message is received.
        /// </summary>
        void OnMessageReceived(
            string remoteEndpointId,
            byte[] data,
            bool isReliableMessage);

        /// <summary>
        /// Called when a remote endpoint is disconnected.
        /// </summary>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
