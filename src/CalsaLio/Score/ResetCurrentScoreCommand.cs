/*
 * Sets the current score to zero, which also dispatches the current-score change signal with 0.
 */
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class ResetCurrentScoreCommand : HCommand
    {
        [Inject]
        private IScoreModel score;

        public override void Execute()
        {
            score.CurrentScore = 0;
        }
    }
}
