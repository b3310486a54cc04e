/*
 * Result of accepting a quest: 0 is success, 1 to 4 are general errors, 5 and 6 are quest-specific
 * failures.
 */
namespace GooglePlayGames.BasicApi.Quests {
    public enum QuestAcceptStatus {
            Success = 0,
            BadInput = 1,
            InternalError = 2,
            NotAuthorized = 3,
            Timeout = 4,
            QuestNoLongerAvailable = 5,
            QuestNotStarted = 6,
    }
}
