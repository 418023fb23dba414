using CalsaLio.GameplayUI.TopBar;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.Commands
{
	/// <summary>
	/// Adds a dev action that toggles the safe-area debug overlay.
	/// </summary>
	public class AddSafeAreaAction : DevActionCommand
	{
		#region Methods

		protected override void AddCommand()
		{
			// The cast picks the UnityAction overload of AddCustomAction.
			AddCustomAction("Toggle Debug SafeArea", (UnityAction)SafeAreaDebug.ToggleDebugSafeAreaVisibility);
		}
		
		#endregion
	}
}
