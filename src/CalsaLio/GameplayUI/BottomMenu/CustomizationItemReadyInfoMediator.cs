/*
 * Turns its own object on while some customization item can be bought or a retention bonus is
 * ready, and off otherwise. While the linked button is shown, the mediator listens to
 * soft-currency, bonus-change and bonus-timer updates and re-evaluates on each. When the button
 * hides, it drops those listeners.
 */
using CalsaLio.Economy;
using CalsaLio.Economy.API;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class CustomizationItemReadyInfoMediator : HMediator<CustomizationItemReadyInfo>
    {
        [Inject] private IRetentionBonusModel retentionModel;
        [Inject] private IEconomyModel economy;

        public override void OnRegister()
        {
            View.OnButtonShow += OnButtonShow;
            View.OnButtonHide += OnButtonHide;
            
            // Runs the show path once at registration, so the badge state and listeners are set
            // without waiting for a show event.
            OnButtonShow();
        }

        private void OnButtonShow()
        {
            AttatchCallbacks();
            TryShowInfo();
        }

        private void OnButtonHide()
        {
            RemoveCallbacks();
        }

        private void AttatchCallbacks()
        {
            economy.OnSoftCurrency.AddListener(TryShowInfo);
            retentionModel.OnChangeBonus.AddListener(OnRetentionBonusChange);
            retentionModel.OnTimerUpdate.AddListener(OnRetentionBonusTimer);
        }

        public override void OnRemove()
        {
            View.OnButtonShow -= OnButtonShow;
            View.OnButtonHide -= OnButtonHide;
            RemoveCallbacks();
        }

        private void RemoveCallbacks()
        {
            economy.OnSoftCurrency.RemoveListener(TryShowInfo);
            retentionModel.OnChangeBonus.RemoveListener(OnRetentionBonusChange);
            retentionModel.OnTimerUpdate.RemoveListener(OnRetentionBonusTimer);
        }
        
        /// <summary>
        /// Matches the soft-currency listener signature; the update data is ignored and visibility
        /// is recomputed from the models.
        /// </summary>
        private void TryShowInfo(SoftCurrencyUpdateData data)
        {
            TryShowInfo();
        }
        
        private void TryShowInfo()
        {
            if (CanBuyAnyItem() || RetentionBonusReady())
            {
                // Listeners stay attached while this object is inactive, because they follow the
                // button's show and hide, so a later update can reactivate it.
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        private void OnRetentionBonusTimer(int timeLeft)
        {
            // Only the tick reporting zero seconds triggers a re-evaluation; other ticks are
            // ignored.
            if (timeLeft == 0)
            {
                TryShowInfo();
            }
        }
        
        private void OnRetentionBonusChange(IBonusData bonusData)
        {
            TryShowInfo();
        }

        private bool CanBuyAnyItem()
        {
            return economy.CanBuyAnyItem();
        }
        
        private bool RetentionBonusReady()
        {
            return retentionModel.GetBonusData() != null
                   && retentionModel.SecondsToCollect <= 0;
        }
    }
}
