/*
 * Plays the On or Off sound effect that matches the value each toggle click sets.
 */
using CalsaLio.Audio.API;

namespace CalsaLio.Strange.Audio
{
	public class HToggleSoundMediator : HToggleMediator<HToggle>
	{
		[Inject] private IAudioPlayerModel audioPlayer;
		
		protected override void OnClick(bool value)
		{
			audioPlayer.PlaySfx(value ? SfxType.On : SfxType.Off);
		}
	}
}
