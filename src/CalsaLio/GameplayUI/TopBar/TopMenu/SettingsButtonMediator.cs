/*
 * On click, creates a SettingsWindow through the injected WindowFactory and shows it immediately.
 */
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
	public class SettingsButtonMediator : HButtonMediator<SettingsButton>
	{
		#region Dependencies

		[Inject] private WindowFactory windowFactory = null;

		#endregion

		protected override void OnClick()
		{
			windowFactory.CreateWindow<SettingsWindow>().Show();
		}
	}
}
