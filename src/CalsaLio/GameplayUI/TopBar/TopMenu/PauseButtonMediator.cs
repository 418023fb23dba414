/*
 * Dispatches the game pause signal on click. It also dispatches it when the application loses
 * focus while the button is visible. The focus handler is added to the static PauseManager.OnFocus
 * on register and removed on remove, so the static event drops it together with the view.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
	public class PauseButtonMediator : HButtonMediator<PauseButton>
	{
		#region Dependencies

		[Inject] private GamePauseSignal gamePause = null;
		
		#endregion

		public override void OnRegister()
		{
			base.OnRegister();
			PauseManager.OnFocus += OnApplicationFocus;
		}

		private void OnApplicationFocus(bool hasFocus)
		{
			if (View.IsVisible && !hasFocus)
			{
				gamePause.Dispatch();
			}
		}
		
		protected override void OnClick()
		{
			gamePause.Dispatch();
		}

		public override void OnRemove()
		{
			base.OnRemove();
			PauseManager.OnFocus -= OnApplicationFocus;
		}
	}
}
