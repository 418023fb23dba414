/*
 * Shows or hides the score text by activating or deactivating its object.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar.Score
{
  public class ScoreView : HText
  {
    public void Show()
    {
      gameObject.SetActive(true);
    }

    public void Hide()
    {
      gameObject.SetActive(false);
    }
  }
}
