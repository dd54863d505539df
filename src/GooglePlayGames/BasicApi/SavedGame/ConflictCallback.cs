namespace GooglePlayGames.BasicApi.SavedGame {
    /// <summary>
    /// A delegate type for receiving notification of any conflicts when opening
    /// or committing a save game.
    /// 
    /// This callback must either resolve the conflict by calling
    /// ChooseMetadata on the IConflictResolver object with either one of the
    /// input metadatas or with a previously unknown metadata object.
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver,
        ISavedGameMetadata original, byte[] originalData,
        ISavedGameMetadata unmerged, byte[] unmergedData);
}
