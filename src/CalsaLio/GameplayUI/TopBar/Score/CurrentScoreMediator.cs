/*
 * Shows the current score right away at registration and then on every change, unsubscribing the
 * same method on removal.
 */
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar.Score
{
  public class CurrentScoreMediator : HMediator<CurrentScoreView>
  {
    [Inject]
    private IScoreModel score;
    public override void OnRegister()
    {
      base.OnRegister();
      score.OnCurrentScoreChange.AddListener(View.SetScore);
      View.SetScore(score.CurrentScore);
    }
    
    public override void OnRemove()
    {
      base.OnRemove();
      score.OnCurrentScoreChange.RemoveListener(View.SetScore);
    }
  }
}
