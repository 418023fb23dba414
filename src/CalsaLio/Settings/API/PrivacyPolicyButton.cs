/*
 * Button type bound to PrivacyPolicyButtonMediator and the button sound mediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
    public class PrivacyPolicyButton : HButton
    {
    }
}
