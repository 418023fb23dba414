/*
 * Empty HButton subtype; GDPRContext binds the mediators that handle its clicks.
 */
using CalsaLio.Strange;

namespace CalsaLio.GDPR.API
{
	public class AcceptTermsButton : HButton
	{
	}
}
