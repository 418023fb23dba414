/*
 * Plays the open-window sound effect when the view's window starts and the close-window effect
 * when it hides. It subscribes to both events when the mediator is registered.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Windows.Audio {
	public class WindowSoundMediator : HMediator<WindowSound> {
		[Inject] private IAudioPlayerModel audioPlayer;

		public override void OnRegister() {
			base.OnRegister();
			View.TargetWindow.OnWindowStart += OnWindowStart;
			View.TargetWindow.OnWindowHide += OnWindowHide;
		}

		private void OnWindowStart() => audioPlayer.PlaySfx(SfxType.OpenWindow);

		private void OnWindowHide() => audioPlayer.PlaySfx(SfxType.CloseWindow);
	}
}
