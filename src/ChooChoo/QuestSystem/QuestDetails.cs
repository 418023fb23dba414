using UnityEngine;

namespace ChooChoo.QuestSystem
{
    public class QuestDetails
    {
        /// <summary>
        /// Immutable snapshot of a quest for the UI. Only QuestProgress can be changed afterwards.
        /// </summary>
        public QuestDetails(string name, int questGoal, int questProgress, int streakGoal, int streakProgress, int questLevel)
        {
            Name = name;
            QuestGoal = questGoal;
            QuestProgress = questProgress;
            StreakGoal = streakGoal;
            StreakProgress = streakProgress;
            QuestLevel = questLevel;
        }

        public string Name { get; private set; }
        public int QuestGoal { get; private set; }
        public int QuestProgress { get; set; }
        /// <summary>
        /// Amount of quests which will be compelted to finish the reward. It's number of quests in a streak - 1
        /// </summary>
        public int StreakGoal { get; private set; }
        /// <summary>
        /// How many quests were finished before
        /// </summary>
        public int StreakProgress { get; private set; }
        /// <summary>
        /// Determines the magnitude of the goal. For example the money collection quest can progress up to 500, 2000, 5000 etc
        /// </summary>
        public int QuestLevel { get; private set; }

        public override string ToString()
        {
            return "Quest name: " + Name + "\n"
                + "Quest goal: " + QuestGoal + "\n"
                + "Quest progress: " + QuestProgress + "\n"
                + "Strike goal: " + StreakGoal + "\n"
                + "Strike progress: " + StreakProgress + "\n"
                + "Quest level: " + QuestLevel;
        }
    }
}
