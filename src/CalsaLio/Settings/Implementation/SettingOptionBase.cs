/*
 * Empty Strange view that serves as the common type for settings rows and separators.
 */
using strange.extensions.mediation.impl;

namespace CalsaLio.Settings.Implementation
{
	public class SettingOptionBase : View
	{
	}
}
