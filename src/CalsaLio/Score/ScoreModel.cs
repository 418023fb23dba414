/*
 * Holds the current score in memory and the best score in player prefs, and dispatches a signal on
 * each change. TryUpdateBestScore promotes the current score when it beats the stored best.
 */
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Score
{
    [UsedImplicitly]
    public class ScoreModel : IScoreModel
    {
        private const string BEST_SCORE_KEY = "CalsaLio.Game.BestScore";

        private int currentScore;

        [Inject] 
        public OnCurrentScoreChangeSignal OnCurrentScoreChange { get; private set; }
        
        [Inject]
        public OnBestScoreChangeSignal OnBestScoreChange { get; private set; }

        public int CurrentScore
        {
            get => currentScore;
            // Dispatches on every set, even when the value has not changed.
            set
            {
                currentScore = value;
                OnCurrentScoreChange.Dispatch(value);
            }
        }

        public int BestScore
        {
            // Read from player prefs on each access rather than cached in a field.
            get => HPlayerPrefs.GetInt(BEST_SCORE_KEY);
            private set
            {
                HPlayerPrefs.SetInt(BEST_SCORE_KEY, value);
                OnBestScoreChange.Dispatch(value);
            }
        }

        public bool TryUpdateBestScore()
        {
            // The comparison is strict. With a best of 120 and a current score of 150, it stores
            // 150 and returns true; a tie at 120 returns false.
            if (CurrentScore > BestScore)
            {
                BestScore = CurrentScore;
                return true;
            }

            return false;
        }
    }
}
