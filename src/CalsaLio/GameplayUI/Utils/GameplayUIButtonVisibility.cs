/*
 * Visibility component that forwards Show and Hide to the HButton on the same object, looking the
 * button up on first use and caching it.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.Utils
{
	[RequireComponent(typeof(HButton))]
	public class GameplayUIButtonVisibility : GameplayUIVisibility
	{
		private HButton button = null;
		private HButton Button => button != null ? button : button = GetComponent<HButton>();
		
		public override void Show()
		{
			Button.Show();
		}

		public override void Hide()
		{
			Button.Hide();
		}
	}
}
