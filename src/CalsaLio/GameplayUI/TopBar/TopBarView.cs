/*
 * Flips its own active flag, ignoring whether its parents are active.
 */
namespace CalsaLio.GameplayUI.TopBar
{
  public class TopBarView : strange.extensions.mediation.impl.View
  {
    public void ToggleActive()
    {
      gameObject.SetActive(!gameObject.activeSelf);
    }
  }
}
