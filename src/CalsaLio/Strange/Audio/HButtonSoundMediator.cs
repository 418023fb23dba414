/*
 * Plays the tap sound effect on each click of its HButton.
 */
using CalsaLio.Audio.API;

namespace CalsaLio.Strange.Audio
{
	public class HButtonSoundMediator : HButtonMediator<HButton>
	{
		[Inject] private IAudioPlayerModel audioPlayer;
		
		protected override void OnClick()
		{
			audioPlayer.PlaySfx(SfxType.Tap);
		}
	}
}
