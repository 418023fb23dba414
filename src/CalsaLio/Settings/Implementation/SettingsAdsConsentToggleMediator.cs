/*
 * On registration, hides the ads consent toggle without running the base registration.
 */
namespace CalsaLio.Settings.Implementation
{
	public class SettingsAdsConsentToggleMediator : AdsConsentToggleMediator
	{
		public override void OnRegister()
		{
			gameObject.SetActive(false);
		}
	}
}
