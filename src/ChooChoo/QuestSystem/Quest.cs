/*
 * Measures a quest's progress in one session as the change in a sibling component's counter since
 * a baseline, and describes the quest's target at each level. The baseline resets at each game
 * start and whenever the quest is enabled, so earlier counts are not credited.
 */
using System;
using UnityEngine;

namespace ChooChoo.QuestSystem
{
    public class Quest : MonoBehaviour
    {
        /// <summary>
        /// Target for each level, indexed by the streak's level.
        /// </summary>
        public int[] Levels;
        [SerializeField] private string questName;

        private int progressDelta;
        private IQuestSubject questSubject;
        private bool questActive;

        /// <summary>
        /// For example, a counter at 120 with a baseline of 100 gives 20.
        /// </summary>
        public int CurrentSessionProgress => questSubject.GetCurrentProgress() - progressDelta;

        private void Awake() => Disable();

        private void Start()
        {
            questSubject = gameObject.GetComponent<IQuestSubject>();
            if (questSubject == null)
            {
                Debug.Log("No IQuestable component found on gameObject " + gameObject.name);
                enabled = false;
            }
            // Resets the baseline at every game start.
            GameController.Instance.OnGameStart += this.ResetFauxProgress;
        }

        public string GetNameForLevel(int level)
        {
            if (level >= Levels.Length)
            {
                Debug.Log("GetNameForLevel: level index too high");
                return string.Empty;
            }
            // Each '#' in the name is replaced with the level's target.
            return questName.Replace("#", Levels[level].ToString());
        }

        public bool IsCompleted(int level, int progress)
        {
            // No bounds check here; level must be a valid index into Levels.
            return progress >= Levels[level];
        }

        public int GetTargetForLevel(int level)
        {
            return Levels[level];
        }

        public void ResetFauxProgress()
        {
            // Fetches the subject lazily because this can run before Start, for example from
            // Enable.
            if (questSubject == null) questSubject = gameObject.GetComponent<IQuestSubject>();
            progressDelta = questSubject.GetCurrentProgress();
        }

        /// <summary>
        /// Enables listening to progress change
        /// </summary>
        public void Enable()
        {
            questActive = true;
            ResetFauxProgress();
        }

        /// <summary>
        /// Disables listening to progress change
        /// </summary>
        public void Disable()
        {
            questActive = false;
        }
    }
}
