/*
 * Pause button that remembers whether it was last shown or hidden, so its mediator pauses on focus
 * loss only while the button is visible.
 */
using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
	public class PauseButton : GameplayUIButton
	{
		public bool IsVisible { get; private set; }
		public override float Show(float delay = 0, bool shouldAnimate = true)
		{
			IsVisible = true;
			return base.Show(delay);
		}
		public override float Hide(float delay = 0, bool shouldAnimate = true)
		{
			IsVisible = false;
			return base.Hide(delay, shouldAnimate);
		}
	}
}
