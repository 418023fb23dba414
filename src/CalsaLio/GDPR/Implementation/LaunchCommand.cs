/*
 * Runs at launch. If ads consent was never stored, it is defaulted to true. It then opens the
 * terms window when GDPR consent is unset; otherwise it goes straight to the core scene.
 */
using CalsaLio.GDPR.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GDPR.Implementation
{
	public class LaunchCommand : HCommand
	{
		#region Dependencies

		[Inject] private WindowFactory windowFactory = null;
		
		#endregion
		
		public override void Execute()
		{
			if (!PlayerConsents.HasAdsConsentSet())
			{
				PlayerConsents.SetAdsConsent(true);
			}
			
			if (!PlayerConsents.HasGDPRConsentSet())
			{
				windowFactory.CreateWindow<TermsAndConditionsWindow>();
			}
			else
			{
				GDPRSceneSwitch.LoadCoreScene();
			}
		}
	}
}
