/*
 * Checks the game's ad rules. Each test brings the game to the menu, takes services and signals
 * from it, and dispatches signals or calls models. It then advances engine time with Engine.Run
 * and asserts on what the listeners saw and on ad and statistics state. The tests cover when a
 * restart brings an interstitial, the rewarded custom ad and its reload, placements once ads are
 * turned off, and a purchase the store approves that still leaves ads on.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Core.Signals;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Statistics.API;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests.Ads
{
    public class AdsTests : EngineTest
    {
        [Fact]
        public void RestartAdWaitsForTimeAndDeathsSinceTheLastAd()
        {
            GameStart.ToMenu();
            var session = GameStart.Get<ISessionStatistics>();
            var restart = GameStart.Get<GameRestartSignal>();
            int shown = 0;
            // Counts every ad shown, whatever its placement.
            GameStart.Get<OnAdShowSignal>().AddListener(_ => shown++);

            // Three deaths with no time passed give no ad. After 60 s, two deaths still give none,
            // so neither the count alone nor the time alone is enough.
            session.DeathsAndLevelsCount = 3;
            restart.Dispatch();
            Engine.Run(60f);
            session.DeathsAndLevelsCount = 2;
            restart.Dispatch();
            Assert.Equal(0, shown);

            // With three deaths and the minute passed, this restart shows one ad, and the lifetime
            // statistics count it too.
            session.DeathsAndLevelsCount = 3;
            restart.Dispatch();
            Engine.Run(1.5f);
            Assert.Equal(1, shown);
            Assert.Equal(1, GameStart.Get<ILifetimeStatistics>().AdsDisplayedCount);

            // Right after that ad, only one of these two restarts brings an ad: the total is 2
            // once 45 s more have passed.
            session.DeathsAndLevelsCount = 5;
            restart.Dispatch();
            Engine.Run(45f);
            restart.Dispatch();
            Assert.Equal(2, shown);
        }

        [Fact]
        public void RewardedAdIsWatchedThenReloaded()
        {
            GameStart.ToMenu();
            var ads = GameStart.Get<IAdsEnabledModel>();
            bool? rewarded = null;

            // The callback receives whether the reward was earned. The placement stops being ready
            // as soon as the ad starts.
            GameStart.Get<ShowCustomAdSignal>().Dispatch(result => rewarded = result);
            Assert.False(ads.IsAdReady(AdPlacement.Custom));
            Engine.Run(1.5f);
            Assert.True(rewarded);
            // A new custom ad is ready again only after 3.5 s more.
            Engine.Run(3.5f);
            Assert.True(ads.IsAdReady(AdPlacement.Custom));
        }

        [Fact]
        public void RemovedAdsHideOrFreeRewardedPlacements()
        {
            GameStart.ToMenu();
            var ads = GameStart.Get<IAdsEnabledModel>();
            AdResultData completed = null;
            GameStart.Get<OnAdCompleteSignal>().AddListener(result => completed = result);
            Assert.True(ads.ShouldShowRewardedPlacement(AdPlacement.Currency));

            // With ads off, the currency offer is hidden. Continue still shows and completes with
            // Finished during the call itself, before any engine time passes.
            ads.EnableAds(false);

            Assert.False(ads.ShouldShowRewardedPlacement(AdPlacement.Currency));
            Assert.True(ads.ShouldShowRewardedPlacement(AdPlacement.Continue));
            Assert.True(ads.IsAdReady(AdPlacement.Restart));
            Assert.True(ads.TryShowAd(AdPlacement.Continue));
            Assert.Equal((AdPlacement.Continue, AdResult.Finished), (completed.placement, completed.result));
            Assert.True(ads.IsAdReady(AdPlacement.AdItem));
            // AdItem also shows, but it raises no OnAdCompleteSignal during the call, so completed
            // still holds the Continue result.
            Assert.True(ads.TryShowAd(AdPlacement.AdItem));
            Assert.Equal(AdPlacement.Continue, completed.placement);
        }

        [Fact]
        public void ApprovedPurchaseWithAnInvalidReceiptLeavesAdsOn()
        {
            GameStart.ToMenu();
            ProductInfo bought = null;
            GameStart.Get<OnProductBoughtOrRestoredSignal>().AddListener(product => bought = product);

            // The store approves the next purchase, yet within 0.1 s no product is reported bought
            // and ads stay enabled.
            StandInStore.ApproveNextPurchase();
            GameStart.Get<IPurchasesModel>().BuyProduct(ProductIdType.RemoveAds);
            Engine.Run(0.1f);

            Assert.Null(bought);
            Assert.True(GameStart.Get<IAdsEnabledModel>().AreAdsEnabled);
        }
    }
}
