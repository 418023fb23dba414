/*
 * Shows the best score at registration and on every change, unsubscribing on removal.
 */
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar.Score
{
  public class GameplayBestScoreMediator : HMediator<GameplayBestScoreView>
  {
    [Inject]
    private IScoreModel score;
    public override void OnRegister()
    {
      base.OnRegister();
      score.OnBestScoreChange.AddListener(View.SetScore);
      View.SetScore(score.BestScore);
    }
    
    public override void OnRemove()
    {
      base.OnRemove();
      score.OnBestScoreChange.RemoveListener(View.SetScore);
    }
  }
}
