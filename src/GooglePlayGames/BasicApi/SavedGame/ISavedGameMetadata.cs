namespace GooglePlayGames.BasicApi.SavedGame {
    using System;

    /// <summary>
    /// An interface for accessing the meta data associated with a save game.  This
    /// is the data passed from the client when committing a save game.
    /// </summary>
    public interface ISavedGameMetadata {

        /// <summary>
        /// Indicates if this meta data represents an open save game.  Typically
        /// this is always the case when retrieved from the client.
        /// </summary>
        /// <value><c>true</c> if this save game is open; otherwise, <c>false</c>.</value>
        bool IsOpen { get; }

        /// <summary>
        /// The friendly file name for this save game.
        /// </summary>
        /// <returns>The file name.</returns>
        string Filename { get; }

        /// <summary>
        /// Provides the description text associated with this save game as provided
        /// by the client when committing the save.
        /// </summary>
        /// <returns>The description.</returns>
        string Description { get; }

        /// <summary>
        /// A URL pointing to the cover image for this save game.  This is provided
        /// by the client when commiting the save.
        /// </summary>
        /// <returns>The image URL.</returns>
        string CoverImageURL { get; }

        /// <summary>
        /// Provides the total amount data the client has played to obtain this
        /// save.  This is a client provided data type.
        /// </summary>
        /// <returns>The total play time.</returns>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Provides the last modified timestamp as provided by the client.
        /// </summary>
        /// <returns>The modified timestamp.</returns>
        DateTime LastModifiedTimestamp { get; }
    }
}
