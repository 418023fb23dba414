/*
 * Tells the popup buttons apart only by view type. A type that matches no branch still hides the
 * popup, restarts the game and reopens the challenges window. The popup is hidden first in every
 * case. Cancel clears the running challenge through the model, which dispatches its cancel signal.
 * The OK buttons only dispatch their click signals, because Complete and Fail had already cleared
 * the model before the popup opened.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
    /// <summary>
    /// One mediator for every popup button: start starts the challenge; retry closes every window,
    /// reloads the gameplay and starts it again; cancel and the OK buttons leave it, reload the
    /// gameplay and return to the challenges screen.
    /// </summary>
    public class ChallengePopupButtonMediator : HButtonMediator<ChallengePopupButtonBase>
    {
        [Inject] private IChallengesModel challengesModel;
        [Inject] private IWindowModel windowModel;
        [Inject] private WindowFactory windowFactory;
        [Inject] private GameRestartSignal gameRestart;
        [Inject] private ChallengeCompleteOkClickSignal completeOkClick;
        [Inject] private ChallengeFailOkClickSignal failOkClick;

        protected override void OnClick()
        {
            windowModel.Hide<ChallengePopup>();
            if (View is ChallengeStartButton || View is ChallengePauseRetryButton || View is ChallengeFailRetryButton)
            {
                windowModel.Hide<ChallengesWindow>();
                // Only the retries dispatch the restart, and they do it before Start, so the
                // started signal follows the restart.
                if (!(View is ChallengeStartButton))
                {
                    windowModel.Hide();
                    gameRestart.Dispatch();
                }
                challengesModel.Start(View.ChallengeId);
                // Returning here keeps the restart and the reopening of the window below from
                // running for these three buttons.
                return;
            }

            if (View is ChallengePauseCancelButton)
            {
                challengesModel.Cancel();
            }
            else if (View is ChallengeFailOkButton)
            {
                failOkClick.Dispatch();
            }
            else if (View is ChallengeCompleteOkButton)
            {
                completeOkClick.Dispatch();
            }

            gameRestart.Dispatch();
            windowFactory.CreateWindow<ChallengesWindow>().Show();
        }
    }
}
