/*
 * Connects the remove-ads bottom button to the shared remove-ads mediator base, forwarding each
 * status to the matching view method and toggling IsButtonActive on show and hide.
 */
using CalsaLio.Purchases.Implementation.RemoveAds;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class RemoveAdsBottomButtonMediator : RemoveAdsButtonMediatorBase<RemoveAdsBottomButton>
    {
        public override void OnRegister()
        {
            base.OnRegister();
            // Runs after base.OnRegister, so the config value overrides any IsButtonActive set
            // during base registration.
            View.IsButtonActive = removeAdsConfig.IsButtonEnabled;
        }

        protected override void Hide()
        {
            base.Hide();
            View.IsButtonActive = false;
        }

        protected override void Show()
        {
            base.Show();
            View.IsButtonActive = true;
        }

        protected override void SetStatusToAvailable() => View.SetStatusToAvailable();
        protected override void SetStatusToNotAvailable() => View.SetStatusToNotAvailable();
        protected override void SetStatusToPurchased() => View.SetStatusToPurchased();
    }
}
