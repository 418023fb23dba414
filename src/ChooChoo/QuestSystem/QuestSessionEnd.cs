using CalsaLio.API;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;

namespace ChooChoo.QuestSystem
{
    /// <summary>
    /// Closes the quest session when a run ends: the popup shows the progress, or moves on to the
    /// next quest; a finished streak unlocks its award train.
    /// </summary>
    public class QuestSessionEnd : MonoBehaviour
    {
        [SerializeField] private QuestController questController = null;
        [SerializeField] private QuestAwards questAwards = null;
        private QuestPopUp questPopUp;

        private void Start()
        {
            questPopUp = FindObjectOfType<QuestPopUp>();
            HApi.Gameplay.OnGameEnd += OnGameEnd;
        }

        private void OnGameEnd()
        {
            QuestDetails details = questController.FinalizeQuestSession();
            if (details == null || !questController.QuestsActivated) return;
            int streak = questController.QuestStatus.QuestStreakIndex;
            CustomAnalytics.Result.ResultScreenShown(streak, details.StreakProgress, details.QuestProgress, details.QuestGoal);
            if (details.QuestProgress < details.QuestGoal)
            {
                questPopUp.ShowSummaryCompact(details);
                return;
            }
            questController.LoadNextQuest();
            QuestDetails next = questController.QuestsAvailable() ? questController.GetCurrentQuestSessionSummary() : null;
            QuestAwards.QuestAwardDetails award = questAwards.GetAwardDetails(streak);
            questPopUp.ShowFullWithTransition(details, next, null, null, award?.awardIcon, award?.awardName);
            // No quest left, or a new streak starting from its first quest, means the streak is done.
            if (award == null || (next != null && next.StreakProgress > details.StreakProgress)) return;
            CustomAnalytics.Goal.GoalSetCompleted(streak);
            HApi.Economy.UnlockCustomizationItem(new CustomizationID("Trains", award.awardId.ToString()));
            HPlayerPrefs.SetBool("newAward", true);
        }

        private void OnDestroy() => HApi.Gameplay.OnGameEnd -= OnGameEnd;
    }
}
