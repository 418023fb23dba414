/*
 * Switch type bound to AdsConsentToggleMediator and the toggle sound mediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
    public class AdsConsentSwitch : HSwitch
    {
    }
}
