/*
 * Shows the quit button at registration, hides it on game start, and shows it again on restart or
 * loss. A click opens a QuitWindow from the window factory.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Quit;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.Content
{
  public class QuitButton : HButton { }

  public class QuitButtonMediator : HButtonMediator<QuitButton>
  {
    [Inject]
    private GameStartSignal gameStart;

    [Inject]
    private GameRestartSignal gameRestart;

    [Inject]
    private GameLostSignal gameLost;

    [Inject]
    private WindowFactory windowFactory;

    public override void OnRegister()
    {
      base.OnRegister();
      gameStart.AddListener(Hide);
      gameRestart.AddListener(Show);
      gameLost.AddListener(Show);
      View.Show();
    }

    public override void OnRemove()
    {
      base.OnRemove();
      gameStart.RemoveListener(Hide);
      gameRestart.RemoveListener(Show);
      gameLost.RemoveListener(Show);
    }

    protected override void OnClick()
    {
      windowFactory.CreateWindow<QuitWindow>().Show();
    }
  }
}
