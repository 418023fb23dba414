/*
 * A click dispatches the game resume signal.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GameplayUI.Content
{
  public class ResumeButton : HButton
  {
  }

  public class ResumeButtonMediator : HButtonMediator<ResumeButton>
  {
    [Inject]
    private GameResumeSignal gameResume;

    protected override void OnClick()
    {
      gameResume.Dispatch();
    }
  }
}
