/*
 * Owns the ordered quest streaks and the saved QuestStatus. Awake restores the saved streak, quest
 * and progress, then detects a fully finished set or moves past a quest that is already complete.
 * During play, FinalizeQuestSession adds the session's progress to the active quest, saves the
 * status and raises the static events. LoadNextQuest advances the cursor across quests and then
 * streaks. While currentStreak is null, no quests are available.
 */
using CalsaLio.API;
using UnityEngine;
using UnityEngine.Events;

namespace ChooChoo.QuestSystem
{
    public class QuestController : MonoBehaviour
    {
        [SerializeField] private bool EnableQuests = false;
        [SerializeField] private QuestStreak[] QuestStreaks = null;
        /// <summary>
        /// How many sessions have to be played for quests to show up
        /// </summary>
        [SerializeField] private int SessionsToStart = 1;

        public QuestStatus QuestStatus { get; private set; }
        public QuestDetails PreviousQuestDetails { get; private set; }
        public bool QuestsActivated { get; private set; }

        private QuestStreak currentStreak;
        private int currentStreakIndex;

        /// <summary>
        /// Both events start as empty delegates, so invoking them with no subscribers does not
        /// throw.
        /// </summary>
        public static UnityAction OnQuestChanged = () => {};
        public static UnityAction OnSummaryShown = () => {};

        /// <summary>
        /// The setter saves immediately, so QuestStatus must already be loaded.
        /// </summary>
        public bool QuestTransitionShown { 
            get => QuestStatus.TransitionShown;
            set {
                QuestStatus.TransitionShown = value;
                CalsaLio.API.HApi.Gameplay.SetCustomSave(QuestStatus);
            }
        }
        public bool AwardTaken
        {
            get
            {
                // When quests are switched off, QuestStatus stays null and the award counts as
                // taken.
                if (this.QuestStatus == null) return true;
                return this.QuestStatus.AwardTaken;
            }
            set
            {
                this.QuestStatus.AwardTaken = value;
                HApi.Gameplay.SetCustomSave(QuestStatus);
            }
        }

        private void Awake()
        {
            // Set before the checks so that a failure in the session count lookup leaves quests
            // active.
            this.QuestsActivated = true;

            if (!EnableQuests)
            {
                enabled = false;
                return;
            }

            try
            {
                if (HApi.Utils.GetGamesPlayedCount() < SessionsToStart)
                {
                    Debug.Log("Too few sessions, quests not activated");
                    this.QuestsActivated = false;
                }
            }
            catch
            {

            }

            try
            {
                // A failed load starts from a fresh, all-zero status.
                QuestStatus = HApi.Gameplay.GetCustomSave<QuestStatus>();
            }
            catch
            {
                QuestStatus = new QuestStatus();
            }

            currentStreakIndex = QuestStatus.QuestStreakIndex;
            // The saved streak index must be within QuestStreaks.
            currentStreak = QuestStreaks[currentStreakIndex];

            //now that we know which quest to load, lets load it
            currentStreak.LoadSpecificQuest(QuestStatus.QuestIndex);
            currentStreak.OverrideCurrentQuestProgress(QuestStatus.QuestProgress);
            QuestDetails details = currentStreak.GetActiveQuestDetails();

            //check if all quests are completed
            if (details == null || QuestStatus.AllQuestsCompleted(QuestStreaks.Length - 1, details.StreakGoal, details.QuestGoal))
            {
                currentStreak = null;
                Debug.Log("ALL QUESTS COMPLETED");
            }
            else if (currentStreak.ActiveQuestCompleted) //if quest is completed, load next
            {
                PreviousQuestDetails = currentStreak.GetActiveQuestDetails();
                LoadNextQuest();
            }
        }

        public Quest ActiveQuest()
        {
            if (currentStreak == null) return null;
            return currentStreak.ActiveQuest;
        }

        public void LoadNextQuest()
        {
            // Recorded before advancing so the transition window can show the quest just finished.
            PreviousQuestDetails = currentStreak.GetActiveQuestDetails();
            Quest nextQuest = currentStreak.LoadNextQuest();
            if (nextQuest == null)
            {
                // After the streak's last quest, this moves to the next streak, or to null after
                // the last streak.
                this.currentStreak = LoadNextQuestStreak();
            }
        }

        private QuestStreak LoadNextQuestStreak()
        {
            // The index is incremented even when no streak follows.
            if (++currentStreakIndex >= QuestStreaks.Length)
                return null;
            return QuestStreaks[currentStreakIndex];
        }

        public QuestDetails GetCurrentQuestSessionSummary()
        {
            return currentStreak?.GetActiveQuestDetails();
        }

        public QuestDetails FinalizeQuestSession()
        {
            if (currentStreak == null) return null;

            // Adds the session's progress before anything is read, so both the saved values and
            // the returned details include it.
            currentStreak.UpdateActiveQuestProgress();
            // Progress is saved as zero until enough sessions have been played.
            QuestStatus.QuestProgress = this.QuestsActivated ? currentStreak.CurrentQuestProgress : 0;
            QuestStatus.QuestIndex = currentStreak.CurrentQuestIndex;
            QuestStatus.QuestStreakIndex = currentStreakIndex;
            QuestStatus.TransitionShown = false;
            // A new session clears the transition and award flags for the next display.
            QuestStatus.AwardTaken = false;
            QuestDetails details = currentStreak.GetActiveQuestDetails();

            if (currentStreak.ActiveQuestCompleted)
            {
                QuestController.OnQuestChanged();
            }
            // Raised on every call; SampleQuestSubject resets its score on it.
            QuestController.OnSummaryShown();

            HApi.Gameplay.SetCustomSave(QuestStatus);

            return details;
        }

        public bool QuestsAvailable()
        {
            return currentStreak != null;
        }

        public QuestDetails LastStreakLastQuestDetails()
        {
            return QuestStreaks[QuestStreaks.Length - 1].GetLastQuestDetails();
        }
    }
}
