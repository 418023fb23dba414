/*
 * Opens the terms and conditions window when the privacy policy button is clicked.
 */
using CalsaLio.GDPR.API;
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using PrivacyPolicyButton = CalsaLio.Settings.API.PrivacyPolicyButton;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Settings.Implementation
{
	public class PrivacyPolicyButtonMediator : HButtonMediator<PrivacyPolicyButton>
	{
		[Inject] private WindowFactory windowFactory;
		
		protected override void OnClick()
		{
			windowFactory.CreateWindow<TermsAndConditionsWindow>().Show(0f);
		}
	}
}
