namespace GooglePlayGames.BasicApi.SavedGame {

    /// <summary>
    /// An interface for receiving conflict resolutions for save games.
    /// </summary>
    public interface IConflictResolver {
        /// <summary>
        /// Chooses the metadata.  This effectively specifies one of the save games
        /// as the winner of the conflict.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
