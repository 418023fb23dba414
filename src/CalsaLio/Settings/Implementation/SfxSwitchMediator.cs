/*
 * Binds the sound effects toggle to the audio settings, starting from SfxEnabled and sending each
 * click's value to SwitchSfx.
 */
using CalsaLio.Audio.API;
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings.Implementation
{
	public class SfxSwitchMediator : HToggleMediator<SfxSwitch>
	{
		[Inject] private IAudioSettingsModel audioSettings;

		public override void OnRegister()
		{
			Setup(audioSettings.SfxEnabled);
			base.OnRegister();
		}
		
		protected override void OnClick(bool value)
		{
			audioSettings.SwitchSfx(value, true);
		}
	}
}
