/*
 * Registers the economy's shared signals and models with the injection binder and connects signals
 * to the commands they trigger. Every signal and model here is bound as a singleton marked
 * CrossContext. As a result, each context that injects one of them gets the same instance, and a
 * dispatch from one context reaches listeners in another. A single signal can drive several
 * chained commands, and each of those commands receives the signal's payload.
 */
using CalsaLio.Analytics.Commands;
using CalsaLio.Economy.AdItems.Signals;
using CalsaLio.Economy.Bonuses;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.Commands;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Bonuses.RetentionBonus.Commands;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;

namespace CalsaLio.Economy
{
	public class BindCoreEconomyCommand : HBindCommand
	{
		// HCommand

		public override void Execute()
		{
			// context cross binding
			{
				// These are singletons, so a listener added by one object receives dispatches made
				// by any other object through the same instance.
				injectionBinder.Bind<OnSoftCurrencySignal>()
				               .ToSingleton()
				               .CrossContext();

				injectionBinder.Bind<OnCustomizationActivatedSignal>()
				               .ToSingleton()
				               .CrossContext();

				injectionBinder.Bind<OnCustomizationUnlockedSignal>()
				               .ToSingleton()
				               .CrossContext();

				injectionBinder.Bind<OnCustomizationUnlockFailedSignal>()
				               .ToSingleton()
				               .CrossContext();

				injectionBinder.Bind<OnCurrencyBonusStatusSignal>()
				               .ToSingleton()
				               .CrossContext();

				injectionBinder.Bind<RetentionBonusTimerUpdateSignal>()
				               .ToSingleton()
				               .CrossContext();

				injectionBinder.Bind<RetentionBonusChangedSignal>()
				               .ToSingleton()
				               .CrossContext();

				injectionBinder.Bind<RetentionBonusCollectedSignal>()
				               .ToSingleton()
				               .CrossContext();

				injectionBinder.Bind<OnLettersBonusCollectedSignal>()
				               .ToSingleton()
				               .CrossContext();

				injectionBinder.Bind<OnAdItemVideoStartedSignal>()
				               .ToSingleton()
				               .CrossContext();

				injectionBinder.Bind<OnAdItemVideoCompletedSignal>()
				               .ToSingleton()
				               .CrossContext();
			}

			// Models are bound behind their interfaces, so callers inject IEconomyModel and the
			// others and share one instance across contexts.
			injectionBinder.Bind<IEconomyModel>().To<EconomyModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IRetentionBonusModel>().To<RetentionBonusModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<ICurrencyBonusModel>().To<CurrencyBonusModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IBonusesModel>().To<BonusesModel>().ToSingleton().CrossContext();

			// commands

			commandBinder.Bind<RetentionBonusCollectedSignal>()
			             .To<IncrementRetentionBonusClaimedCommand>()
			             .To<OpenBonusWindowCommand>();

			// The int payload of CollectCurrencyBonusSignal is what CollectCurrencyBonusCommand
			// and ShowCurrencyBonusWindowCommand inject as their amount: it is added to soft
			// currency, shown in the bonus window, and then reported to analytics.
			commandBinder.Bind<CollectCurrencyBonusSignal>()
			             .To<CollectCurrencyBonusCommand>()
			             .To<ShowCurrencyBonusWindowCommand>()
			             .To<CurrencyBonusCollectedAnalyticsCommand>();

			// Every customization unlock triggers a refresh of the retention and letters bonuses,
			// so bonus offers are recomputed after each unlock.
			commandBinder.Bind<OnCustomizationUnlockedSignal>().To<RefreshBonusesCommand>();
			// Every soft currency signal updates the gameplay statistics.
			commandBinder.Bind<OnSoftCurrencySignal>().To<UpdateGameplayStatisticsCurrencyCommand>();
		}
	}
}
