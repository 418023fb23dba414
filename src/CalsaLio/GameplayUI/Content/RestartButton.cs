/*
 * Restarts the game on click. When a challenge is active, it shows the challenge pause popup for
 * that challenge's id instead of restarting.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Utils;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GameplayUI.Content
{
  public class RestartButton : GameplayUIButton
  {
  }

  public class RestartButtonMediator : HButtonMediator<HButton>
  {
    [Inject]
    private GameRestartSignal gameRestart;

    [Inject]
    private ShowChallengePausePopupSignal showChallengePausePopup;

    [Inject]
    private IChallengesModel challengesModel;

    protected override void OnClick()
    {
      if (!challengesModel.IsChallengeActive)
      {
        gameRestart.Dispatch();
      }
      else
      {
        showChallengePausePopup.Dispatch(challengesModel.ActiveChallenge.ConfigData.Id);
      }
    }
  }
}
