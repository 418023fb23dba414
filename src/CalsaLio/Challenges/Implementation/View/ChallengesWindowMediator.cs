/*
 * When the mediator registers, adds one item per challenge to the window. Each item is labelled
 * with a one-based number and the description, and is marked if completed.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.View
{
    /// <summary>
    /// Fills the challenges window from the model, in config order.
    /// </summary>
    public class ChallengesWindowMediator : HMediator<ChallengesWindow>
    {
        [Inject] private IChallengesModel challengesModel;

        public override void OnRegister()
        {
            foreach (string challengeId in challengesModel.GetChallengesIds())
            {
                ChallengeData challenge = challengesModel.GetChallenge(challengeId);
                // Example: the first config entry, Index 0, gets the label "1. " followed by its
                // description.
                View.AddItem().Init(challengeId, $"{challenge.Index + 1}. {challenge.ConfigData.Description}",
                                    challengesModel.IsCompleted(challengeId));
            }
        }
    }
}
