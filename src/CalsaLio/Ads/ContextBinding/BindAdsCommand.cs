/*
 * Registers the ads module's shared model and signals in the injection context and wires signals
 * to commands. Every binding is cross-context, so other contexts resolve the same model and
 * dispatch the same signal instances these commands listen on.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Commands;
using CalsaLio.Ads.Implementation.Commands.BannerCommands;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Audio.Commands;
using CalsaLio.Core.Signals;
using CalsaLio.Economy.AdItems.Commands;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.GameplayUI.Content.Continue.Commands;
using CalsaLio.Strange;
using JetBrains.Annotations;

namespace CalsaLio.Ads.ContextBinding
{
    public class BindAdsCommand : HBindCommand
    {
        [UsedImplicitly]
        public override void Execute()
        {
            // The chained Bind calls make all three interfaces resolve to one AdsEnabledModel
            // instance, which InitAdsCommand later initialises through IAdsEnabledModel.
            injectionBinder.Bind<IFullscreenAdsModel>().Bind<IBannerAdsModel>().Bind<IAdsEnabledModel>()
                .To<AdsEnabledModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdShowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowCustomAdSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BannerShowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BannerClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BannerHideSignal>().ToSingleton().CrossContext();
            // Among the commands run on each ad show, HideBannerAdCommand destroys the banner.
            commandBinder.Bind<OnAdShowSignal>().To<StopContinueTimerCommand>().To<MuteMusicOnAdCommand>()
                .To<HideBannerAdCommand>();
            // InSequence runs these commands one after another in the listed order, each with the
            // dispatched AdResultData injected. The time, death and count statistics are updated
            // first, and ShowBannerAfterCurrencyAd runs near the end to rebuild the banner after a
            // non-Failed Currency ad.
            commandBinder.Bind<OnAdCompleteSignal>().To<UpdateLastAdTimeCommand>()
                .To<UpdateLastAdDeathCommand>().To<IncrementAdsDisplayedCountCommand>().To<TryContinueGameplayOnAdCommand>()
                .To<TryCollectCurrencyOnAdCommand>().To<ResumeContinueTimerCommand>().To<RestoreMusicAfterAdCommand>()
                .To<ShowBannerAfterCurrencyAd>().To<TryUnlockAdItemCommand>().InSequence();
            // Bound alone, outside any sequence, because the command retains itself until its ad
            // completes.
            commandBinder.Bind<ShowCustomAdSignal>().To<ShowCustomAdCommand>();
        }
    }
}
