/*
 * Registers the challenges window, its item buttons and the six popup button types with their
 * mediators. Every popup button type goes to the same ChallengePopupButtonMediator, which tells
 * them apart only by view type, so a new popup button needs both a binding here and a branch in
 * that mediator. Item and popup buttons also get HButtonSoundMediator; the window itself does not.
 */
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Challenges.ContextBinding
{
    /// <summary>
    /// Binds the challenges window, its items and the popup buttons; the popup itself has no
    /// mediator of its own.
    /// </summary>
    public class BindChallengesWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<ChallengesWindow>().ToMediator<ChallengesWindowMediator>();
            // Items are the rows that ChallengesWindowMediator adds on register, and clicking one
            // opens that challenge's start popup.
            mediationBinder.BindView<ChallengeItemButton>().ToMediator<ChallengeItemMediator>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<ChallengeStartButton>().ToMediator<ChallengePopupButtonMediator>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<ChallengePauseCancelButton>().ToMediator<ChallengePopupButtonMediator>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<ChallengePauseRetryButton>().ToMediator<ChallengePopupButtonMediator>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<ChallengeFailOkButton>().ToMediator<ChallengePopupButtonMediator>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<ChallengeFailRetryButton>().ToMediator<ChallengePopupButtonMediator>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<ChallengeCompleteOkButton>().ToMediator<ChallengePopupButtonMediator>().ToMediator<HButtonSoundMediator>();
        }
    }
}
