/*
 * Opens the challenge popup in a given state. The complete and fail commands read the running
 * challenge's id first, because the model's Complete and Fail clear ActiveChallenge, and then show
 * the popup. Both do nothing when no challenge is running. The pause command only shows the pause
 * popup and leaves the model alone.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.Commands
{
    /// <summary>
    /// The game completed the running challenge: it is saved as completed and the popup says so.
    /// </summary>
    public class CompleteChallengeCommand : HCommand
    {
        [Inject] private IChallengesModel challengesModel;
        [Inject] private WindowFactory windowFactory;

        public override void Execute()
        {
            if (challengesModel.IsChallengeActive)
            {
                string challengeId = challengesModel.ActiveChallenge.ConfigData.Id;
                challengesModel.Complete();
                ChallengePopupConstructor.Show(windowFactory, ChallengePopupState.Complete, challengeId);
            }
        }
    }

    /// <summary>
    /// The game failed the running challenge: the popup shows the failure message.
    /// </summary>
    public class FailChallengeCommand : HCommand
    {
        /// <summary>
        /// The failure text is injected with the command; it goes to the model and also becomes the
        /// popup's message.
        /// </summary>
        [Inject] private string failMessage;
        [Inject] private IChallengesModel challengesModel;
        [Inject] private WindowFactory windowFactory;

        public override void Execute()
        {
            if (challengesModel.IsChallengeActive)
            {
                string challengeId = challengesModel.ActiveChallenge.ConfigData.Id;
                challengesModel.Fail(failMessage);
                ChallengePopupConstructor.Show(windowFactory, ChallengePopupState.Fail, challengeId, failMessage);
            }
        }
    }

    /// <summary>
    /// The id comes from injection and is never checked against the model, so the pause popup shows
    /// even when no challenge is running.
    /// </summary>
    public class ShowChallengePausePopupCommand : HCommand
    {
        [Inject] private string challengeId;
        [Inject] private WindowFactory windowFactory;

        public override void Execute()
        {
            ChallengePopupConstructor.Show(windowFactory, ChallengePopupState.Pause, challengeId);
        }
    }
}
