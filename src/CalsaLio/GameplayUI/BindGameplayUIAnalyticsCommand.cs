/*
 * Adds analytics to the gameplay UI and binds two analytics models as singletons. Each view's
 * binding is fetched with GetMediationBinding, and one analytics mediator is added to it. This
 * differs from BindBottomBarCommand, which creates CustomizationButton's binding with BindView.
 * The analytics mediator therefore sits alongside the mediators bound elsewhere for the same view.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Analytics.Mediators;
using CalsaLio.Analytics.Mediators.Challenges;
using CalsaLio.Analytics.Mediators.LetterQuest;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Content;
using CalsaLio.GameplayUI.Content.Continue;
using CalsaLio.GameplayUI.TopBar.TopMenu;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GameplayUI
{
	public class BindGameplayUIAnalyticsCommand : HBindCommand
	{
		public override void Execute()
		{
			// Bound as singletons, so every mediator that injects ContinueAnalyticsModel or
			// RateButtonAnalyticsModel shares one instance.
			injectionBinder.Bind<ContinueAnalyticsModel>().ToSingleton();
			injectionBinder.Bind<RateButtonAnalyticsModel>().ToSingleton();

			mediationBinder.GetMediationBinding<RestartButton>().ToMediator<RestartButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<LeaderboardButton>().ToMediator<LeaderboardButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<SettingsButton>().ToMediator<SettingsButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<CustomizationButton>().ToMediator<CustomizationButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<LettersButton>().ToMediator<LettersButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<ContinueButton>().ToMediator<ContinueAnalyticsMediator>();
			mediationBinder.GetMediationBinding<SkipContinueButton>().ToMediator<SkipContinueAnalyticsMediator>();
			mediationBinder.GetMediationBinding<MoreGamesButton>().ToMediator<MoreGamesButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<ChallengesButton>().ToMediator<ChallengesButtonAnalyticsMediator>();
		}
	}
}
