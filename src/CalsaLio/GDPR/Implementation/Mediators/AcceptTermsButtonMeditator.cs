/*
 * On click, stores GDPR consent, so later launches skip the terms window, then loads the core
 * scene.
 */
using CalsaLio.GDPR.API;
using CalsaLio.Strange;

namespace CalsaLio.GDPR.Implementation.Mediators
{
	public class AcceptTermsButtonMeditator : HButtonMediator<AcceptTermsButton>
	{
		protected override void OnClick()
		{
			PlayerConsents.SetGDPRConsent();
			GDPRSceneSwitch.LoadCoreScene();
		}
	}
}
