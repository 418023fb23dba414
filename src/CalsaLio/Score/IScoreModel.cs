/*
 * Current and best score with change signals; TryUpdateBestScore reports whether the best score
 * changed.
 */
namespace CalsaLio.Score
{
    public interface IScoreModel
    {
        int CurrentScore { get; set; }
        int BestScore { get; }

        OnCurrentScoreChangeSignal OnCurrentScoreChange { get; }
        OnBestScoreChangeSignal OnBestScoreChange { get; }

        bool TryUpdateBestScore();
    }
}
