/*
 * An ordered set of quests played at one level, with a cursor on the active quest and the progress
 * carried across sessions. Loading a quest moves the cursor. UpdateActiveQuestProgress adds the
 * quest's session progress and resets its baseline. The details methods package this state for
 * display. A cursor past the end means the streak is finished.
 */
using System;
using UnityEngine;

namespace ChooChoo.QuestSystem
{
    [Serializable]
    public class QuestStreak
    {
        /// <summary>
        /// The level used to pick each quest's target and name.
        /// </summary>
        [SerializeField] private int Level = 0;
        [SerializeField] private Quest[] Quests = null;

        public int QuestsCount => Quests.Length;
        public Quest ActiveQuest
        {
            get
            {
                if (CurrentQuestIndex >= Quests.Length) return null;
                return Quests[CurrentQuestIndex];
            }
        }

        public bool ActiveQuestCompleted
        {
            get
            {
                if (ActiveQuest == null) return false;
                return ActiveQuest.IsCompleted(Level, CurrentQuestProgress);
            }
        }

        public int CurrentQuestProgress { get; private set; }
        public int CurrentQuestIndex { get; set; }

        /// <summary>
        /// Useful for loading the saved state of an active (already incomplete) quest. Use it right after loading a quest
        /// </summary>
        public void OverrideCurrentQuestProgress(int newProgress)
        {
            CurrentQuestProgress = newProgress;
        }

        public Quest LoadSpecificQuest(int questIndex)
        {
            // Does not reset progress; callers set it afterwards with
            // OverrideCurrentQuestProgress.
            CurrentQuestIndex = questIndex;
            return ActiveQuest;
        }

        public Quest LoadNextQuest()
        {
            // Requires an active quest. Enabling the next quest resets its baseline, so activity
            // before it became active is not credited.
            ActiveQuest.Disable();
            CurrentQuestIndex++;
            CurrentQuestProgress = 0;
            if (ActiveQuest != null)
                ActiveQuest.Enable();
            return ActiveQuest;
        }

        public QuestDetails UpdateActiveQuestProgress()
        {
            if (ActiveQuest == null) return null;
            CurrentQuestProgress += ActiveQuest.CurrentSessionProgress;
            // Resetting the baseline stops the same activity from being added twice.
            ActiveQuest.ResetFauxProgress();
            return GetActiveQuestDetails();
        }

        public QuestDetails GetActiveQuestDetails()
        {
            if (ActiveQuest == null) return null;
            // StreakGoal is the quest count minus one and StreakProgress is the cursor: 5 quests
            // at index 2 give 4 and 2.
            return new QuestDetails(ActiveQuest.GetNameForLevel(Level),
                                    ActiveQuest.GetTargetForLevel(Level),
                                    CurrentQuestProgress,
                                    Quests.Length - 1,
                                    CurrentQuestIndex,
                                    Level);
        }

        public QuestDetails GetLastQuestDetails()
        {
            // Describes the final quest with zero progress, while streak progress still reports
            // the current cursor.
            return new QuestDetails(Quests[QuestsCount - 1].GetNameForLevel(Level),
                        Quests[QuestsCount - 1].GetTargetForLevel(Level),
                        0,
                        QuestsCount - 1,
                        CurrentQuestIndex,
                        Level);
        }
    }
}
