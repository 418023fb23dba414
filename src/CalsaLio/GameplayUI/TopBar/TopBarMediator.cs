/*
 * Declares a toggle signal, and the mediator flips the top bar's active state each time that
 * signal is dispatched.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar
{
  public class ToggleTopBarVisibilitySignal : HSignal { }

  public class TopBarMediator : HMediator<TopBarView>
  {
    [Inject]
    private ToggleTopBarVisibilitySignal toggleTopBarVisibilitySignal;

    public override void OnRegister()
    {
      base.OnRegister();
      toggleTopBarVisibilitySignal.AddListener(ToggleViewVisibility);
    }

    private void ToggleViewVisibility()
    {
      View.ToggleActive();
    }

    public override void OnRemove()
    {
      base.OnRemove();
      toggleTopBarVisibilitySignal.RemoveListener(ToggleViewVisibility);
    }
  }
}
