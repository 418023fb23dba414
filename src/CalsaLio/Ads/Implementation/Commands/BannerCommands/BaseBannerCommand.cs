/*
 * Base for commands that set the banner for a game phase. The banner is created only when
 * BannerAdConfig is enabled and the subclass's ShouldEnable returns true, and it is destroyed in
 * every other case. Each subclass differs only in which phase flag of Config.Places it reads.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands.BannerCommands
{
    internal abstract class BaseBannerCommand : HCommand
    {
        [Inject] protected IBannerAdsModel bannerAdsModel;
        [Inject] protected IConfigService configService;

        /// <summary>
        /// Fetched from the config service on every read, so Execute and ShouldEnable each look it
        /// up.
        /// </summary>
        protected BannerAdConfig Config => configService.GetConfig<BannerAdConfig>();

        public override void Execute()
        {
            if (Config.Enabled && ShouldEnable())
            {
                bannerAdsModel.CreateBanner();
            }
            else
            {
                bannerAdsModel.DestroyBanner();
            }
        }

        protected abstract bool ShouldEnable();
    }
}
