/*
 * Builds the fullscreen and banner ad models at startup and hands both to the shared
 * IAdsEnabledModel. It uses MoPub-backed services when the Ads feature is on and mock services
 * otherwise. It also hooks the banner commands onto game lifecycle signals and binds
 * InterstitialsDisplayModel as a cross-context singleton.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Ads.Implementation.Services.MoPubService;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Features;
using CalsaLio.GDPR.API;
using CalsaLio.Strange;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Ads.ContextBinding
{
    public class InitAdsCommand : HCommand
    {
        [Inject] private IConfigService config;
        [Inject] private IAdsEnabledModel adsModel;
        
        [UsedImplicitly]
        public override void Execute()
        {
            InitAds();
            BindBannerSignals();
            injectionBinder.Bind<InterstitialsDisplayModel>().ToSingleton().CrossContext();
        }

        private void InitAds()
        {
            // Mocks are the default, so with the Ads feature off the models still get non-null
            // provider services.
            IFullscreenAdsProviderService fullscreenAdsProviderService = new MockFullscreenAdsService();
            IBannerAdsProviderService bannerAdsProviderService = new MockBannerAdsService();

            if (HFeatures.Ads)
            {
                AdsConfig adsModelConfig = config.GetConfig<AdsConfig>();

                // With Ads on but no AdsConfig, InitAds logs and returns before the models are
                // built or adsModel.Init runs. Execute still goes on to bind the banner signals
                // and InterstitialsDisplayModel.
                if (adsModelConfig == null)
                {
                    Debug.LogError("[Init] Ads config not found.");
                    return;
                }

                // Instantiate makes a runtime copy of the loaded asset, so anything the services
                // change affects the copy rather than the shared asset.
                adsModelConfig = Object.Instantiate(adsModelConfig);

                // Both services get the MoPub section and the player's ads consent as read at this
                // moment.
                fullscreenAdsProviderService = new MoPubFullScreenAdsService(adsModelConfig.MoPub, PlayerConsents.GetAdsConsent());
                bannerAdsProviderService = new MoPubBannerAdsService(adsModelConfig.MoPub, PlayerConsents.GetAdsConsent());
            }

            FullscreenAdsModel fullscreenAdsModel = new FullscreenAdsModel(fullscreenAdsProviderService);
            BannerAdsModel bannerAdsModel = new BannerAdsModel(bannerAdsProviderService);

            // The models are created with new rather than by the injector, so their [Inject]
            // fields are filled here before they are handed on.
            injectionBinder.injector.Inject(fullscreenAdsModel);
            injectionBinder.injector.Inject(bannerAdsModel);

            adsModel.Init(fullscreenAdsModel, bannerAdsModel);
        }

        private void BindBannerSignals()
        {
            // GetBinding adds a command to signals that are already bound. Several signals share
            // one banner command: start, resume and continue all reapply the gameplay banner rule,
            // and restart and context launch reapply the start rule.
            commandBinder.GetBinding<GameStartSignal>().To<Implementation.Commands.BannerCommands.ShowBannerGameplayCommand>();
            commandBinder.GetBinding<GamePauseSignal>().To<Implementation.Commands.BannerCommands.ShowBannerPauseCommand>();
            commandBinder.GetBinding<GameResumeSignal>().To<Implementation.Commands.BannerCommands.ShowBannerGameplayCommand>();
            commandBinder.GetBinding<GameLostSignal>().To<Implementation.Commands.BannerCommands.ShowBannerContinueCommand>();
            commandBinder.GetBinding<GameEndSignal>().To<Implementation.Commands.BannerCommands.ShowBannerResultCommand>();
            commandBinder.GetBinding<GameRestartSignal>().To<Implementation.Commands.BannerCommands.ShowBannerStartCommand>();
            commandBinder.Bind<GameContinueSignal>().To<Implementation.Commands.BannerCommands.ShowBannerGameplayCommand>();
            commandBinder.GetBinding<CalsaLio.Strange.HLaunchContextSignal>().To<Implementation.Commands.BannerCommands.ShowBannerStartCommand>();
        }
    }
}
