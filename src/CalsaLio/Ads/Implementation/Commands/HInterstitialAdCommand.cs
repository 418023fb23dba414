/*
 * Base for commands that request an interstitial. A subclass names the placement and an enabled
 * condition, and Execute passes the placement to InterstitialsDisplayModel only when that
 * condition is true.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Config;
using CalsaLio.Strange;
using JetBrains.Annotations;

namespace CalsaLio.Ads.Implementation.Commands
{
    public abstract class HInterstitialAdCommand : HCommand
    {
        [Inject] protected IConfigService configService;
        [Inject] protected InterstitialsDisplayModel interstitialsDisplayModel;

        /// <summary>
        /// Read from the config service on every access, so a subclass's AdEnabled sees the
        /// config's current values.
        /// </summary>
        protected InterstitialAdsConfig Config => configService.GetConfig<InterstitialAdsConfig>();

        [UsedImplicitly]
        public override void Execute()
        {
            if (AdEnabled)
            {
                interstitialsDisplayModel.TryShowAd(AdPlacement);
            }
        }

        protected abstract AdPlacement AdPlacement { get; }
        protected abstract bool AdEnabled { get; }
    }
}
