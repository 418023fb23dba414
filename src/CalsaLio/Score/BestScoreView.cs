/*
 * Shows the best score through a serialized format pattern; the default pattern turns 42 into Best
 * 42.
 */
using CalsaLio.GameplayUI.TopBar.Score;
using UnityEngine;

namespace CalsaLio.Score
{
    public class BestScoreView : ScoreView
    {
        [SerializeField]
        private string bestScorePattern = "Best {0:0}"; 

        public void SetScore(int score)
        {
            SetText(string.Format(bestScorePattern, score));
        }
    }
}
