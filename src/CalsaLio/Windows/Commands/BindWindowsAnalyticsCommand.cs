/*
 * Adds analytics mediators to settings switches, information and purchase buttons, letter and
 * bonus buttons, the quit and leaderboard windows, and the challenge screens. Each of those views
 * then gets an analytics mediator whenever it is mediated. Most views go through the
 * GetMediationBinding extension; the quit, leaderboard, about and settings windows and the
 * challenge popup are bound with BindView directly.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.Analytics.Mediators.Challenges;
using CalsaLio.Analytics.Mediators.LetterQuest;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.GDPR.API;
using CalsaLio.Leaderboards;
using CalsaLio.LetterCollection.API.View;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.Purchases.API;
using CalsaLio.Quit;
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Windows.Commands {
	public class BindWindowsAnalyticsCommand : HBindCommand {
		public override void Execute() {
			mediationBinder.GetMediationBinding<SfxSwitch>().ToMediator<SfxAnalyticsMediator>();
			mediationBinder.GetMediationBinding<MusicSwitch>().ToMediator<MusicAnalyticsMediator>();
			mediationBinder.GetMediationBinding<AdsConsentSwitch>().ToMediator<AdsConsentAnalyticsMediator>();
			mediationBinder.GetMediationBinding<AboutButton>().ToMediator<AboutButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<ContactButton>().ToMediator<ContactButtonAnalyticsMediator>();
			// Qualified with Settings.API to pick that namespace's PrivacyPolicyButton.
			mediationBinder.GetMediationBinding<Settings.API.PrivacyPolicyButton>().ToMediator<PrivacyPolicyButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<TermsAndConditionsWindow>().ToMediator<TermsAndConditionsWindowAnalyticsMediator>();
			mediationBinder.GetMediationBinding<RestorePurchasesButton>().ToMediator<RestorePurchasesAnalyticsMediator>();
			mediationBinder.GetMediationBinding<FreeLetterButton>().ToMediator<FreeLetterButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<SpeedItUpButton>().ToMediator<SpeedUpButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<CurrencyBonusButton>().ToMediator<CurrencyBonusAnalyticsMediator>();

			// This window and the three bound below with BindView are registered directly on the
			// binder rather than through the GetMediationBinding extension.
			mediationBinder.BindView<QuitWindow>().ToMediator<QuitWindowAnalyticsMediator>();

			mediationBinder.GetMediationBinding<CloseApplicationButton>().ToMediator<CloseApplicationAnalyticsMediator>();
			mediationBinder.BindView<LeaderboardWindow>().ToMediator<LeaderboardWindowAnalyticsMediator>();

			//WINDOWS

			mediationBinder.BindView<AboutWindow>().ToMediator<AboutWindowAnalyticsMediator>();
			mediationBinder.BindView<SettingsWindow>().ToMediator<SettingsWindowAnalyticsMediator>();
			// The letters window goes through the extension like the buttons above, unlike the two
			// windows bound just before it.
			mediationBinder.GetMediationBinding<LettersWindow>().ToMediator<LettersWindowAnalyticsMediator>();

			//CHALLENGES
			mediationBinder.GetMediationBinding<ChallengesWindow>().ToMediator<ChallengesWindowAnalyticsMediator>();
			// Each challenge entry button gets its own analytics mediator, separate from the one
			// for the challenges window above.
			mediationBinder.GetMediationBinding<ChallengeItemButton>().ToMediator<ChallengeItemAnalyticsMediator>();

			// The six popup buttons bound here all use one ChallengePopupButtonsAnalyticsMediator
			// type, so that mediator has to handle each of these button types.
			mediationBinder.GetMediationBinding<ChallengeStartButton>().ToMediator<ChallengePopupButtonsAnalyticsMediator>();
			mediationBinder.GetMediationBinding<ChallengePauseCancelButton>().ToMediator<ChallengePopupButtonsAnalyticsMediator>();
			mediationBinder.GetMediationBinding<ChallengePauseRetryButton>().ToMediator<ChallengePopupButtonsAnalyticsMediator>();
			mediationBinder.GetMediationBinding<ChallengeFailOkButton>().ToMediator<ChallengePopupButtonsAnalyticsMediator>();
			mediationBinder.GetMediationBinding<ChallengeFailRetryButton>().ToMediator<ChallengePopupButtonsAnalyticsMediator>();
			mediationBinder.GetMediationBinding<ChallengeCompleteOkButton>().ToMediator<ChallengePopupButtonsAnalyticsMediator>();

			// The popup itself gets its own analytics mediator as well as the ones on its buttons.
			mediationBinder.BindView<ChallengePopup>().ToMediator<ChallengePopupAnalyticsMediator>();
		}
	}
}
