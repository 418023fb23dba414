/*
 * Drives the bottom-menu customization button: a click opens a CustomizationWindow, and the button
 * state is recomputed from the economy and the retention bonus. OnRegister subscribes to the bonus
 * timer, the view's enable event and EconomyConfig changes, and each of these paths ends in
 * RefreshView. OnRemove undoes the same subscriptions.
 */
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Customization;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;
using strange.extensions.mediation.impl;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class CustomizationButtonMediator : HButtonMediator<CustomizationButton>
    {
        [Inject] private WindowFactory windowFactory;
        [Inject] private IEconomyModel economy;
        [Inject] private IRetentionBonusModel retentionModel;
        [Inject] private IConfigService configService;

        public override void OnRegister()
        {
            base.OnRegister();

            // Each timer tick goes straight to the view, so the shown countdown does not pass
            // through RefreshView.
            retentionModel.OnTimerUpdate.AddListener(View.SetBonusSecondsLeft);
            View.OnEnableView += RefreshView;
            // The config may be absent, in which case config changes never trigger a refresh.
            var economyConfig = configService.GetConfig<EconomyConfig>();
            if (economyConfig != null)
            {
                economyConfig.OnChanged += OnChangeEconomyConfig;
            }
            RefreshView();
        }

        private void OnChangeEconomyConfig(AbstractConfig economyConfig)
        {
            RefreshView();
        }

        private void RefreshView()
        {
            // With no customization items, IsButtonActive is set false and the bonus state is
            // skipped.
            if (!economy.HasCustomizationItems())
            {
                View.IsButtonActive = false;
                return;
            }

            // Counts as ready only when bonus data exists and the wait is exactly zero.
            var isBonusReady = retentionModel.GetBonusData() != null 
                                   && retentionModel.SecondsToCollect == 0;
            
            View.TrySetBonusToCollect(isBonusReady);
        }


        protected override void OnClick()
        {
            windowFactory.CreateWindow<CustomizationWindow, CustomizationWindowConstructor>().Show();
        }
        
        public override void OnRemove()
        {
            base.OnRemove();
            retentionModel.OnTimerUpdate.RemoveListener(View.SetBonusSecondsLeft);
            View.OnEnableView -= RefreshView;
            var economyConfig = configService.GetConfig<EconomyConfig>();
            if (economyConfig != null)
            {
                economyConfig.OnChanged -= OnChangeEconomyConfig;
            }
        }
    }
}
