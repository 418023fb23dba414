/*
 * Binds the music toggle to the audio settings: the toggle starts from MusicEnabled and each click
 * passes the new value to SwitchMusic.
 */
using CalsaLio.Audio.API;
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings.Implementation
{
	public class MusicSwitchMediator : HToggleMediator<MusicSwitch>
	{
		[Inject] private IAudioSettingsModel audioSettings;

		public override void OnRegister()
		{
			Setup(audioSettings.MusicEnabled);
			base.OnRegister();
		}
		
		protected override void OnClick(bool value)
		{
			audioSettings.SwitchMusic(value, true);
		}
	}
}
