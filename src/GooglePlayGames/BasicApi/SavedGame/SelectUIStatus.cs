/*
 * Save-selection UI outcome: positive values for a selection or the user closing it, negative
 * values for errors.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
    public enum SelectUIStatus {
            SavedGameSelected = 1,
            UserClosedUI = 2,
            InternalError = -1,
            TimeoutError = -2,
            AuthenticationError = -3,
            BadInputError = -4,
    }
}
