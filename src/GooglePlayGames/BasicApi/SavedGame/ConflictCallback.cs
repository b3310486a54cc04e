/*
 * Saved-game conflict handler that receives both versions' metadata and data, plus a resolver
 * whose ChooseMetadata takes the chosen metadata.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public delegate void ConflictCallback(IConflictResolver resolver,
                                          ISavedGameMetadata original,
                                          byte[] originalData,
                                          ISavedGameMetadata unmerged,
                                          byte[] unmergedData);
}
