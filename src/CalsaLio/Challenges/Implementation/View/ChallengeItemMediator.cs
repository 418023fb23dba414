/*
 * Opens the start popup for the clicked row and passes the challenge's description from the model
 * as the popup message.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View
{
    /// <summary>
    /// Opens the start popup of the clicked challenge.
    /// </summary>
    public class ChallengeItemMediator : HButtonMediator<ChallengeItemButton>
    {
        [Inject] private IChallengesModel challengesModel;
        [Inject] private WindowFactory windowFactory;

        protected override void OnClick()
        {
            // GetChallenge returns null for an id that is not in the config, so the row's id must
            // come from the model's list.
            string description = challengesModel.GetChallenge(View.ChallengeId).ConfigData.Description;
            ChallengePopupConstructor.Show(windowFactory, ChallengePopupState.Start, View.ChallengeId, description);
        }
    }
}
