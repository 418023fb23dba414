/*
 * Adds a developer action that toggles SafeAreaDebug's debug safe-area visibility.
 */
using CalsaLio.GameplayUI.TopBar;
using UnityEngine;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddSafeAreaAction : DevActionCommand
	{
		#region Methods

		protected override void AddCommand()
		{
			AddCustomAction("Toggle Debug SafeArea", SafeAreaDebug.ToggleDebugSafeAreaVisibility);
		}
		
		#endregion
	}
}
