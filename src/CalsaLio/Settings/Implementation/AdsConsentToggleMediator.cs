/*
 * Sets up the toggle with the stored ads consent when it registers, and writes the new value back
 * to PlayerConsents on every click.
 */
using CalsaLio.GDPR.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings.Implementation
{
    public class AdsConsentToggleMediator : HToggleMediator<HToggle>
    {
        public override void OnRegister()
        {
            Setup(PlayerConsents.GetAdsConsent());
            base.OnRegister();
        }

        protected override void OnClick(bool value)
        {
            PlayerConsents.SetAdsConsent(value);
        }
    }
}
