/*
 * Best-score view used in the gameplay top bar.
 */
using CalsaLio.Score;

namespace CalsaLio.GameplayUI.TopBar.Score
{
  public class GameplayBestScoreView : BestScoreView
  {
  }
}
