/*
 * Empty VariableUrlButton subtype that adds no members, only a distinct type.
 */
using CalsaLio.Utils.UI;

namespace CalsaLio.GDPR.API
{
	public class PrivacyPolicyButton : VariableUrlButton
	{
	}
}
