/*
 * Toggle type bound to SettingsAdsConsentToggleMediator in the settings binding.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
    public class AdsConsentToggle : HToggle
    {
    }
}
