/*
 * Serializable save record holding the streak, quest and progress cursor plus two display flags.
 */
using System;

namespace ChooChoo.QuestSystem
{
    [Serializable]
    public class QuestStatus
    {
        public int QuestStreakIndex;
        public int QuestIndex;
        public int QuestProgress;
        public bool TransitionShown;
        public bool AwardTaken;

        public bool AllQuestsCompleted(int streakIndex, int questIndex, int questProgress)
        {
            // An all-zero record is a fresh save and never counts as complete.
            if (QuestStreakIndex == 0 && QuestIndex == 0 && QuestProgress == 0) return false;
            // For example, arguments 2, 4 and 500 against a status of 2, 4 and 500 return true; a
            // status at quest 3 returns false.
            if (streakIndex <= QuestStreakIndex 
                && questIndex <= QuestIndex 
                && questProgress <= QuestProgress)
            {
                return true;
            }
            return false;
        }
    }
}
